using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework.Interfaces;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// Press F1 Key behavior. When user press "F1" key, it will navigate the user to help page.
    /// </summary>
    public class PressF1KeyBehavior : Behavior<FrameworkElement>
    {
        #region Behavior Properties

        /// <summary>
        /// Gets or sets the Default Help Key.
        /// </summary>
        public string DefaultHelpKey
        {
            get { return (string)GetValue(DefaultHelpKeyProperty); }
            set { SetValue(DefaultHelpKeyProperty, value); }
        }

        /// <summary>
        /// Dependency Property.
        /// </summary>
        public static readonly DependencyProperty DefaultHelpKeyProperty =
            DependencyProperty.Register("DefaultHelpKey", typeof(string), typeof(PressF1KeyBehavior), null);

        #endregion

        #region Behavior Overridden methods

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.KeyDown += this.AssociatedObject_KeyDown;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.KeyDown -= this.AssociatedObject_KeyDown;
        }

        #endregion

        private void AssociatedObject_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.F1)
                NavigateToHelp();
        }

        /// <summary>
        /// Navigates to help.
        /// </summary>
        private void NavigateToHelp()
        {
            // Resolved on every press; without a RenvenorContext F1 does nothing.
            var renvenorContext = ServiceProvider.Instance.ResolveNamed<IContext>("RenvenorContext") as RenvenorContext;
            if (renvenorContext == null) return;

            var help = renvenorContext.Help;
            // An empty key is passed on as null, so "" and null both reach the help navigation as
            // null.
            if (!string.IsNullOrEmpty(this.DefaultHelpKey))
                help.NavigateToHelp(this.DefaultHelpKey);
            else
                help.NavigateToHelp(null);
        }

    }
}
