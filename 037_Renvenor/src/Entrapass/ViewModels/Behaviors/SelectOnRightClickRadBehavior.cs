/*
 * Adds right-click selection to a Telerik list box. The right-button press is marked handled, and
 * on release the item under the pointer is selected. A Ctrl flag kept from key events decides
 * whether that item joins the selection or replaces it. A click outside any item clears the
 * selection. Handlers are added on attach and removed on detach.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class SelectOnRightClickRadBehavior : Behavior<RadListBox>
    {
        /// <summary>
        /// True from a Ctrl key press until its release, as long as the list box receives those key
        /// events.
        /// </summary>
        private bool ctrlPressed;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseRightButtonDown += OnMouseRightButtonDown;
            AssociatedObject.MouseRightButtonUp += OnMouseRightButtonUp;

            AssociatedObject.KeyDown += AssociatedObjectKeyDown;
            AssociatedObject.KeyUp += AssociatedObjectKeyUp;
            AssociatedObject.LostFocus += AssociatedObjectLostFocus;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.MouseRightButtonDown -= OnMouseRightButtonDown;
            AssociatedObject.MouseRightButtonUp -= OnMouseRightButtonUp;


            AssociatedObject.KeyDown -= AssociatedObjectKeyDown;
            AssociatedObject.KeyUp -= AssociatedObjectKeyUp;
            AssociatedObject.LostFocus -= AssociatedObjectLostFocus;
        }

        private void AssociatedObjectLostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // While Ctrl is held, focus is returned to the list box so it keeps receiving the key
            // events that update the flag.
            if (ctrlPressed)
                AssociatedObject.Focus();
        }

        private void AssociatedObjectKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Ctrl)
            {
                ctrlPressed = false;
            }
        }

        private void AssociatedObjectKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Ctrl)
            {
                ctrlPressed = true;
            }
        }

        private void OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handling the press stops it from going any further; all selection work happens on
            // release.
            e.Handled = true;
        }

        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Hit-tests at the pointer position inside the list box and takes the first list box
            // item found there.
            var controlUnderMouse = VisualTreeHelper.FindElementsInHostCoordinates(e.GetPosition(null), AssociatedObject)
                .OfType<RadListBoxItem>()
                .FirstOrDefault();
            if (controlUnderMouse != null)
            {
                // With Ctrl held, the item is added to the selection. Without Ctrl, right-clicking
                // an item that is already selected keeps the whole selection, and right-clicking
                // an unselected item replaces the selection with that item alone.
                if (ctrlPressed)
                    controlUnderMouse.IsSelected = true;
                else if (!controlUnderMouse.IsSelected)
                {
                    AssociatedObject.SelectedItems.Clear();
                    controlUnderMouse.IsSelected = true;
                }
            }
            else
                AssociatedObject.SelectedIndex = -1;
        }
    }
}
