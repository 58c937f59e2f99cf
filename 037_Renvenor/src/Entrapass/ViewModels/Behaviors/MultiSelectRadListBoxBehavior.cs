/*
 * Pushes a bound collection into a RadListBox's multi-selection. Each time the SelectedItems
 * property changes, the list box's selection is cleared and refilled from the new collection.
 * Changes go only from the property to the control, never back.
 */
using System.Collections;
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class MultiSelectRadListBoxBehavior : Behavior<RadListBox>
    {
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof(IEnumerable), typeof(MultiSelectRadListBoxBehavior),
                new PropertyMetadata(null, OnSelectedItemsChanged));

        /// <summary>
        /// Does nothing while the behavior is not attached; a value set then is not applied later,
        /// because this callback is the only place that copies items. A null or non-enumerable new
        /// value leaves the selection empty.
        /// </summary>
        private static void OnSelectedItemsChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var radListBox = ((MultiSelectRadListBoxBehavior)dependencyObject).AssociatedObject;

            if (radListBox != null)
            {
                radListBox.SelectedItems.Clear();

                var newItems = args.NewValue as IEnumerable;
                if (newItems == null)
                {
                    return;
                }

                foreach (var item in newItems)
                {
                    radListBox.SelectedItems.Add(item);
                }
            }
        }

        public IEnumerable SelectedItems
        {
            get { return (IEnumerable)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }
    }
}
