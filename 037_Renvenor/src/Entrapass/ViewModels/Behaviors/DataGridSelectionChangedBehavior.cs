/*
 * Copies the DataGrid's SelectedItem into the bindable SelectedItem property each time the grid's
 * selection changes, so a view model can receive the current row through a binding.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class DataGridSelectionChangedBehavior : Behavior<DataGrid>
    {
        public static readonly DependencyProperty SelectedItemProperty =
          DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataGridSelectionChangedBehavior),
          new PropertyMetadata(OnSelectedItemChanged));

        [Bindable(true, BindingDirection.TwoWay)]
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        private static void OnSelectedItemChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {

        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectionChanged += AssociatedObject_SelectionChanged;
        }

        void AssociatedObject_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With several rows selected this is the first item of the selection; it is null after
            // the selection is cleared.
            SelectedItem = AssociatedObject.SelectedItem;
        }

        protected override void OnDetaching()
        {
            // Removing the handler stops the detached grid from writing into this behavior.
            AssociatedObject.SelectionChanged -= AssociatedObject_SelectionChanged;
        }
    }
}
