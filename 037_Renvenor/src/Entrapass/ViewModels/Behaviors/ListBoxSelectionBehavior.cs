using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// ListBox Selection behavior.
    /// </summary>
    public class ListBoxSelectionBehavior : Behavior<ListBox>
    {
        #region Behavior Properties

        /// <summary>
        /// Gets or sets a value indicating whether unselection is disabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if unselection is disabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsUnselectionDisabled
        {
            get { return (bool)GetValue(IsUnselectionDisabledProperty); }
            set { SetValue(IsUnselectionDisabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether view should follow selected item.
        /// </summary>
        /// <value>
        ///   <c>true</c> if view should follow selected item; otherwise, <c>false</c>.
        /// </value>
        public bool IsViewFollowSelectedItem
        {
            get { return (bool)GetValue(IsViewFollowSelectedItemProperty); }
            set { SetValue(IsViewFollowSelectedItemProperty, value); }
        } 
		#endregion

        #region Overriden methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.SelectionChanged += this.AssociatedObjectSelectionChanged;
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.SelectionChanged -= this.AssociatedObjectSelectionChanged;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Handles Selection Changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void AssociatedObjectSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change that only removes items, such as a click that deselects, is undone by
            // reselecting the first removed item; that reselection raises SelectionChanged again,
            // this time with an added item.
            if (this.IsUnselectionDisabled)
            {
                if (e.AddedItems.Count <= 0 && e.RemovedItems.Count > 0)
                {
                    this.AssociatedObject.SelectedItem = e.RemovedItems[0];
                }
            }

            // Only the first added item is scrolled to; when several are added at once, the rest
            // may remain off screen.
            if (this.IsViewFollowSelectedItem)
            {
                if (e.AddedItems.Count > 0)
                {
                    // ContainerFromItem returns null when the item has no realized container, for
                    // example under virtualization, and then no scrolling happens.
                    var lbi = this.AssociatedObject.ItemContainerGenerator.ContainerFromItem(e.AddedItems[0]) as ListBoxItem;

                    if (lbi != null)
                    {
                        lbi.BringIntoView();
                    }
                }
            }
        }

        #endregion
        
        #region Dependency Property

        /// <summary>
        /// Register Dependency Property. "IsUnselectionDisabled"
        /// </summary>
        public static readonly DependencyProperty IsUnselectionDisabledProperty =
            DependencyProperty.Register(
            "IsUnselectionDisabled",
            typeof(bool),
            typeof(ListBoxSelectionBehavior),
            new PropertyMetadata(false));

        /// <summary>
        /// Register Dependency Property. "IsViewFollowSelectedItem"
        /// </summary>
        public static readonly DependencyProperty IsViewFollowSelectedItemProperty =
            DependencyProperty.Register(
            "IsViewFollowSelectedItem",
            typeof(bool),
            typeof(ListBoxSelectionBehavior),
            new PropertyMetadata(false));

        #endregion
    }
}
