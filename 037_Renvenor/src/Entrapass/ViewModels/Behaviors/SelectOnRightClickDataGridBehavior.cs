/*
 * Makes a right-click on a DataGrid select the row under the pointer. On right-button up it
 * hit-tests for a DataGridRow and, if that row is not already the SelectedIndex, clears the
 * previous selection and selects that row alone.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// Add Select behaviour when mouse's right-click button is clicked. This is for the DataGrid.
    /// </summary>
    public class SelectOnRightClickDataGridBehavior : Behavior<DataGrid>
    {
        #region Overriden methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.MouseRightButtonUp += this.OnMouseRightButtonUp;
        }

        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Takes the first DataGridRow among the elements found at the pointer position,
            // relative to the root, within this grid.
            var row = VisualTreeHelper.FindElementsInHostCoordinates(e.GetPosition(null), this.AssociatedObject).OfType<DataGridRow>().FirstOrDefault();

            // A right-click outside any row sets SelectedIndex to -1, which clears the selection.
            if (row != null)
            {
                var index = row.GetIndex();
                // A right-click on the row at SelectedIndex changes nothing, so in Extended mode a
                // multi-selection that includes that row survives. A right-click on any other row
                // replaces the whole selection.
                if (this.AssociatedObject.SelectedIndex != index)
                {
                    if (this.AssociatedObject.SelectionMode == DataGridSelectionMode.Extended)
                    {
                        if (this.AssociatedObject.SelectedItems != null)
                        {
                            this.AssociatedObject.SelectedItems.Clear();
                        }
                    }
                    else
                    {
                        this.AssociatedObject.SelectedItem = null;
                    }

                    // For example, with rows 1 and 4 selected and SelectedIndex 1, a right-click
                    // on row 6 clears both and leaves SelectedIndex at 6.
                    this.AssociatedObject.SelectedIndex = index;
                }
            }
            else this.AssociatedObject.SelectedIndex = -1;
        }

        #endregion
    }
}
