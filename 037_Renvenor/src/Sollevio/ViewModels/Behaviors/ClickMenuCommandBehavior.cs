/*
 * Turns clicks on RadMenu items into a single view-model command, passing the clicked item's Name
 * as the command parameter.
 */
namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Interactivity;
    using Telerik.Windows;
    using Telerik.Windows.Controls;

    public class ClickMenuCommandBehavior : Behavior<RadMenu>
    {
        public static readonly DependencyProperty CommandProperty =
          DependencyProperty.Register("Command", typeof(ICommand), typeof(ClickMenuCommandBehavior), null);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.ItemClick += AssociatedObjectOnClick;
        }

        /// <summary>
        /// ItemClick is a routed event, so Source identifies the clicked element; a source that is
        /// not a RadMenuItem is ignored, while an item named Export runs Command.Execute("Export").
        /// </summary>
        private void AssociatedObjectOnClick(object sender, RadRoutedEventArgs radRoutedEventArgs)
        {
            var button = radRoutedEventArgs.Source as RadMenuItem;

            if (button != null)
                Command.Execute(button.Name);
        }

        protected override void OnDetaching()
        {
            AssociatedObject.ItemClick -= AssociatedObjectOnClick;
        }
    }
}
