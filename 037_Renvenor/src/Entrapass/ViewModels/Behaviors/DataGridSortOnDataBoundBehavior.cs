/*
 * Sorts a RadGridView ascending by its first visible column, once, when the grid first raises
 * Loaded. Attaching subscribes to Loaded, and the handler adds one ColumnSortDescriptor before
 * unsubscribing itself.
 */
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class DataGridSortOnDataBoundBehavior : Behavior<RadGridView>
    {
        #region methods

        /// <summary>
        /// Called after the behavior is attached.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        /// <summary>
        /// Called when the behavior is being detached.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
        }

        #endregion

        #region event handling

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // Columns are scanned in order and the first with IsVisible true is taken; if none is
            // visible, First throws InvalidOperationException and no sort is added.
            GridViewColumn firstColumn = AssociatedObject.Columns.Cast<GridViewColumn>().First(col => col.IsVisible);
            SortDescriptorCollection sortDescriptors = AssociatedObject.SortDescriptors;
            var newDescriptor = new ColumnSortDescriptor { Column = firstColumn, SortDirection = System.ComponentModel.ListSortDirection.Ascending };
            sortDescriptors.Add(newDescriptor);

            // Unhooking here limits this to the first Loaded, so a later reload does not append
            // another descriptor.
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }

        #endregion
    }
}
