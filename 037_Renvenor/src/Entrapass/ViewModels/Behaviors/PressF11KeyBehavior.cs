using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework.Interfaces;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// Press F11 Key behavior. When user press "F11" key, it will change screen mode.
    /// </summary>
    public class PressF11KeyBehavior : Behavior<FrameworkElement>
    {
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

        private void AssociatedObject_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.F11)
                ChangeScreenMode();
        }

        #endregion

        /// <summary>
        /// Changes the screen mode.
        /// </summary>
        private void ChangeScreenMode()
        {
            // Resolved on every key press; without a RenvenorContext the key does nothing.
            var renvenorContext = ServiceProvider.Instance.ResolveNamed<IContext>("RenvenorContext") as RenvenorContext;
            if (renvenorContext == null) return;

            // The mode is toggled, so two presses of F11 return to the original mode.
            renvenorContext.IsFullScreen = !renvenorContext.IsFullScreen;
        }
    }
}
