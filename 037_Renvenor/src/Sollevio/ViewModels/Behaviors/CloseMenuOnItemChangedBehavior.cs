/*
 * Closes the attached context menu whenever any of its items is clicked, by subscribing to
 * ItemClick on attach and setting IsOpen to false in the handler.
 */
namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    using System.Windows.Interactivity;
    using Telerik.Windows;
    using Telerik.Windows.Controls;

    public class CloseMenuOnItemChangedBehavior : Behavior<RadContextMenu>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.ItemClick += AssociatedObjectOnClick;
        }

        void AssociatedObjectOnClick(object sender, RadRoutedEventArgs radRoutedEventArgs)
        {
            AssociatedObject.IsOpen = false;
        }

        /// <summary>
        /// Unhooks the handler so the menu no longer closes itself on item clicks.
        /// </summary>
        protected override void OnDetaching()
        {
            AssociatedObject.ItemClick -= AssociatedObjectOnClick;
        }
    }
}
