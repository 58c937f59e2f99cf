/*
 * Opens the Telerik context menu attached to a button whenever the button is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Behaviors
{
    public class OpenContextMenuOnButtonClickBehavior : Behavior<Button>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Click += AssociatedObjectOnClick;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Click -= AssociatedObjectOnClick;
        }

        private void AssociatedObjectOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            // The menu is looked up at click time, so a menu assigned after the behavior attaches
            // is still found.
            var menu = RadContextMenu.GetContextMenu(AssociatedObject);
            menu.IsOpen = true;
        }
    }
}
