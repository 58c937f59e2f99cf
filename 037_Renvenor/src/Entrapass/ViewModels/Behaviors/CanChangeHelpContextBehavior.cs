/*
 * Writes a help key into the shared help context while an element is active and sets it back to
 * null afterward. Elements whose Tag equals the string "Tooltip", or that are ToolTips, use the
 * tooltip slot: it is set on mouse enter and cleared on mouse leave or unload. RadWindows use the
 * child-window slot and other elements use the view slot; both are set on load and cleared on
 * unload. Each set or clear resolves the named context again and does nothing unless it is a
 * RenvenorContext.
 */
namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interactivity;

    using Indeed.Services;

    using Renvenor.Entrapass.Business.Contexts;
    using Renvenor.Entrapass.Framework;
    using Renvenor.Entrapass.Framework.Interfaces;

    using Telerik.Windows.Controls;

    public class CanChangeHelpContextBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// No metadata is given, so HelpKey defaults to null until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty HelpKeyProperty = DependencyProperty.Register(
            "HelpKey",
            typeof(string),
            typeof(CanChangeHelpContextBehavior),
            null);

        #region Public Properties

        public string HelpKey
        {            
            get
            {
                return (string)GetValue(HelpKeyProperty);
            }

            set
            {
                SetValue(HelpKeyProperty, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the AssociatedObject.
        /// </remarks>
        protected override void OnAttached()
        {
            base.OnAttached();
            // The events are chosen once, at attach time, from the Tag and type. Assign and
            // Unassign test the Tag again on each call, so a Tag changed later can switch the slot
            // but not the events.
            if (HasTag("Tooltip") || AssociatedObject is ToolTip)
            {
                AssociatedObject.MouseEnter += AssociatedObject_MouseEnter;
                AssociatedObject.MouseLeave += AssociatedObject_MouseLeave;

                // Unload also clears the tooltip key, which covers a tooltip that is removed
                // without a MouseLeave.
                this.AssociatedObject.ObserveUnloaded()
                    .Subscribe(_ => UnassignHelpKey());
            }
            else
            {
                this.AssociatedObject.ObserveLoaded()
                    .Subscribe(_ => AssignHelpKey());
                this.AssociatedObject.ObserveUnloaded()
                    .Subscribe(_ => UnassignHelpKey());
            }
        }

        private void AssociatedObject_MouseLeave(object sender, MouseEventArgs e)
        {
            UnassignHelpKey();
        }

        private void AssociatedObject_MouseEnter(object sender, MouseEventArgs e)
        {
            AssignHelpKey();
        }

        private void AssignHelpKey()
        {
            // The context is resolved on every call. When it is missing or is not a
            // RenvenorContext, nothing is set.
            var context = ServiceProvider.Instance.ResolveNamed<IContext>("RenvenorContext") as RenvenorContext;     
            if (context != null)
            {
                // The tooltip test comes first, so a RadWindow tagged "Tooltip" writes to the
                // tooltip slot rather than the child-window slot.
                if(HasTag("Tooltip") || AssociatedObject is ToolTip)
                {                    
                    context.Help.TooltipHelpKey = HelpKey;
                }
                else if (AssociatedObject is RadWindow)
                {                
                    context.Help.ChildWindowHelpKey = HelpKey;                
                }
                else
                {                
                    context.Help.ViewHelpKey = HelpKey;
                }
            }
        }

        /// <summary>
        /// Uses the same order of tests as AssignHelpKey so the slot that was set is the one
        /// cleared. It writes null without checking which key is currently stored in that slot.
        /// </summary>
        private void UnassignHelpKey()
        {
            var context = ServiceProvider.Instance.ResolveNamed<IContext>("RenvenorContext") as RenvenorContext;
            if (context != null)
            {
                if (HasTag("Tooltip") || AssociatedObject is ToolTip)
                {
                    context.Help.TooltipHelpKey = null;
                }
                else if (AssociatedObject is RadWindow)
                {
                    context.Help.ChildWindowHelpKey = null;
                }
                else
                {
                    context.Help.ViewHelpKey = null;
                }
            }
        }

        /// <summary>
        /// True only when Tag is non-null, is of type T and Equals the argument. For example, a
        /// string Tag "Tooltip" matches HasTag("Tooltip"), while a Tag of any other type, or the
        /// string "tooltip", does not.
        /// </summary>
        private bool HasTag<T>(T tag)
        {
            if (AssociatedObject.Tag != null)
            {                 
                if (AssociatedObject.Tag is T)
                {
                    if (AssociatedObject.Tag.Equals(tag))
                    {
                        return true;
                    }

                    return false;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        /// <remarks>
        /// Override this to unhook functionality from the AssociatedObject.
        /// </remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            // For non-tooltip elements these handlers were never added, and removing a delegate
            // that is not subscribed is a no-op.
            AssociatedObject.MouseEnter -= AssociatedObject_MouseEnter;
            AssociatedObject.MouseLeave -= AssociatedObject_MouseLeave;
        }

        #endregion
    }
}
