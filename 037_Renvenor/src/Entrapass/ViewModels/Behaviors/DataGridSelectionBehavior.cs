/*
 * Keeps a DataGrid from losing its last selection while IsUnselectionDisabled is true: a change
 * that only removes items is undone by reselecting the first removed item. With the flag false the
 * handler does nothing, so the grid behaves normally.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class DataGridSelectionBehavior : Behavior<DataGrid>
    {
        public static readonly DependencyProperty IsUnselectionDisabledProperty =
            DependencyProperty.Register("IsUnselectionDisabled", typeof(bool), typeof(DataGridSelectionBehavior), new PropertyMetadata(false));

        public bool IsUnselectionDisabled
        {
            get { return (bool)GetValue(IsUnselectionDisabledProperty); }
            set { SetValue(IsUnselectionDisabledProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectionChanged += AssociatedObjectSelectionChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SelectionChanged -= AssociatedObjectSelectionChanged;
        }

        private void AssociatedObjectSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsUnselectionDisabled)
            {
                // Only a change that adds nothing and removes something counts as an unselection;
                // a switch from row A to row B adds B and is left alone.
                if (e.AddedItems.Count <= 0)
                {
                    if (e.RemovedItems.Count > 0)
                    {
                        // Setting SelectedItem raises SelectionChanged again, but that event adds
                        // an item, so this branch is not re-entered.
                        AssociatedObject.SelectedItem = e.RemovedItems[0];
                    }
                }
            }
        }
    }
}
