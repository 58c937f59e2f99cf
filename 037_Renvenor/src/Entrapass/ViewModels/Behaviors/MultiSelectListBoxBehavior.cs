/*
 * Pushes a collection bound to SelectedItems into the ListBox's selection: each time the property
 * gets a new value, the list box's SelectedItems is cleared and refilled from it. Changes go one
 * way, from the property to the list box.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class MultiSelectListBoxBehavior : Behavior<ListBox>
    {
        public static readonly DependencyProperty SelectedItemsProperty =
           DependencyProperty.Register("SelectedItems", typeof(IEnumerable), typeof(MultiSelectListBoxBehavior),
           new PropertyMetadata(null, OnSelectedItemsChanged));

        public IEnumerable SelectedItems
        {
            get { return (IEnumerable)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        private static void OnSelectedItemsChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var behavior = (MultiSelectListBoxBehavior)dependencyObject;
            behavior.UpdateSelectedItems(args);
        }

        /// <summary>
        /// Runs only when a different collection is assigned, so items later added to the
        /// collection already assigned do not reach the list box; a null value leaves the selection
        /// empty.
        /// </summary>
        protected virtual void UpdateSelectedItems(DependencyPropertyChangedEventArgs args)
        {
            if (AssociatedObject != null)
            {
                AssociatedObject.SelectedItems.Clear();

                var newItems = args.NewValue as IEnumerable;
                if (newItems == null)
                    return;

                foreach (var item in newItems)
                {
                    AssociatedObject.SelectedItems.Add(item);
                }

            }
        }
    }
}
