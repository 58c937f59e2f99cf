/*
 * Sets Owner on an InjectableViewModel DataContext to the Window that contains the control, once
 * the control has loaded; other DataContext types are ignored. The DataContext is read only at
 * Loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class DefineWindowOwnerBehavior : Behavior<Control>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObjectOnLoaded;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= AssociatedObjectOnLoaded;
        }

        private void AssociatedObjectOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var viewModel = AssociatedObject.DataContext as InjectableViewModel;
            if(viewModel != null)
            {
                viewModel.Owner = Window.GetWindow(AssociatedObject);
            }
        }
    }
}
