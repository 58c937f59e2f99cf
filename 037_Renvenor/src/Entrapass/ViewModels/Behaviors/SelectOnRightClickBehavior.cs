/*
 * Makes a right-click on a ListBox select the item under the pointer before any context action
 * runs. A flag set by Ctrl KeyDown and cleared by Ctrl KeyUp lets a right-click add to an Extended
 * selection. While that flag is set, losing focus pulls focus back, so the KeyUp that clears it is
 * still received. Right-button down is swallowed, and all the selection work happens on button up.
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
    /// Add Select behaviour when mouse's right-click button is clicked.
    /// </summary>
    public class SelectOnRightClickBehavior : Behavior<ListBox>
    {
        #region Overriden methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // All five handlers share the ctrlPressed flag, and the same five are removed in
            // OnDetaching.
            this.AssociatedObject.MouseRightButtonDown += this.OnMouseRightButtonDown;
            this.AssociatedObject.MouseRightButtonUp += this.OnMouseRightButtonUp;
            this.AssociatedObject.KeyDown += this.AssociatedObjectKeyDown;
            this.AssociatedObject.KeyUp += this.AssociatedObjectKeyUp;
            this.AssociatedObject.LostFocus += this.AssociatedObjectLostFocus;
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            this.AssociatedObject.MouseRightButtonDown -= this.OnMouseRightButtonDown;
            this.AssociatedObject.MouseRightButtonUp -= this.OnMouseRightButtonUp;
            this.AssociatedObject.KeyDown -= this.AssociatedObjectKeyDown;
            this.AssociatedObject.KeyUp -= this.AssociatedObjectKeyUp;
            this.AssociatedObject.LostFocus -= this.AssociatedObjectLostFocus;
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Refocusing only while Ctrl is held keeps the Ctrl KeyUp arriving at this list box;
        /// otherwise the flag could stay true after Ctrl is released.
        /// </summary>
        private void AssociatedObjectLostFocus(object sender, RoutedEventArgs e)
        {
            if (this.ctrlPressed)
                this.AssociatedObject.Focus();
        }

        private void AssociatedObjectKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Ctrl)
            {
                this.ctrlPressed = false;
            }
        }

        private void AssociatedObjectKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Ctrl)
            {
                this.ctrlPressed = true;
            }
        }
        
		/// <summary>
		/// Handling the down event keeps the right button from starting other processing on the
		/// list box before the up event does the selecting.
		/// </summary>
		private void OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Cancel the mouse right-button down event.
            e.Handled = true;
        }

        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Hit-tests at the pointer position taken relative to the root and keeps the first
            // ListBoxItem among the elements under that point within the list box.
            ListBoxItem item = VisualTreeHelper.FindElementsInHostCoordinates(e.GetPosition(null), this.AssociatedObject).OfType<ListBoxItem>().FirstOrDefault();
            
            if (item != null)
            {
                if (this.AssociatedObject.SelectionMode == SelectionMode.Extended)
                {
                    // In Extended mode, holding Ctrl adds the item to the selection. Without Ctrl,
                    // an item that is already selected keeps the whole current selection. For
                    // example, with items A and B selected, a right-click on B leaves both
                    // selected, while a right-click on C leaves only C selected.
                    if (this.ctrlPressed)
                        item.IsSelected = true;
                    else
                        if (!item.IsSelected)
                        {
                            if (this.AssociatedObject.SelectedItems != null && this.AssociatedObject.SelectedItems.Count > 0)
                                this.AssociatedObject.SelectedItems.Clear();
                            item.IsSelected = true;
                        }
                }
                else
                {
                    // Single and Multiple modes just select the hit item. A right-click that hits
                    // no item falls to the else branch and clears the selection.
                    item.IsSelected = true;
                }
            }
            else
                this.AssociatedObject.SelectedIndex = -1;
        }

        /// <summary>
        /// True between a Ctrl KeyDown and the matching KeyUp seen by this list box.
        /// </summary>
        private bool ctrlPressed;

        #endregion
    }
}
