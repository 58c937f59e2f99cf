/*
 * Lets a RadMenuItem's Header be set through a bindable dependency property. A change to the
 * behavior's Header is copied to the attached menu item, and attaching copies the current value
 * once, so a value bound before attachment still reaches the item.
 */
namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    using System.Windows;
    using System.Windows.Interactivity;

    using Telerik.Windows.Controls;

    public class BindableRadMenuItemHeaderBehavior : Behavior<RadMenuItem>
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", 
            typeof(object), 
            typeof(BindableRadMenuItemHeaderBehavior), 
            new PropertyMetadata(HandleHeaderBindingChanged));       

        public const string HEADER_PROPERTY_NAME = "Header";

        public object Header
        {
            get
            {
                return this.GetValue(HeaderProperty);
            }
            set
            {
                this.SetValue(HeaderProperty, value);
            }
        }

        #region Methods

        private static void HandleHeaderBindingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var behavior = obj as BindableRadMenuItemHeaderBehavior;

            // A change that arrives before attachment has no menu item to write to and is dropped
            // here; OnAttached picks up the stored value later.
            if (behavior == null || behavior.AssociatedObject == null)
            {
                return;
            }

            behavior.AssociatedObject.Header = args.NewValue;
        }

        protected override void OnAttached()
        {
            if (this.AssociatedObject == null)
            {
                return;
            }

            this.AssociatedObject.Header = this.Header;

            base.OnAttached();
        }

        #endregion
    }
}
