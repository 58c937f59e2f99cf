/*
 * Makes releasing the right mouse button over a grid cell select that cell's row, so the row under
 * the pointer becomes the grid's SelectedItem. OnAttached subscribes the handler to
 * MouseRightButtonUp. The handler walks up from the element that was hit to its enclosing
 * GridViewCell, takes the item bound to that cell's row, and looks that item up in the grid's
 * items source.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class SelectOnRightRadGridViewBehavior : Behavior<RadGridView>
    {
        #region Protected Methods
        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the AssociatedObject.
        /// </remarks>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.MouseRightButtonUp += OnMouseRightButtonUp;
            
        }
        #endregion

        #region Private Methods
        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            var originalSource = e.OriginalSource as FrameworkElement;

            if (originalSource == null)
            {
                return;
            }

            // Releases outside any cell, such as over a header or empty space, find no cell and
            // leave the current selection as it is.
            var cell = originalSource.ParentOfType<GridViewCell>();
            if (cell != null)
            {
                var itemsSource = (AssociatedObject.ItemsSource as System.Collections.IEnumerable);
                if (itemsSource != null)
                {
                    var parentRowitem = ((RadRowItem) cell.ParentRow).Item;
                    // The lookup compares references, so a row item not present in the current
                    // items source gives null, which clears the selection.
                    AssociatedObject.SelectedItem = itemsSource.OfType<object>().FirstOrDefault(o => o == parentRowitem);
                }
            }
        }
        #endregion
    }
}
