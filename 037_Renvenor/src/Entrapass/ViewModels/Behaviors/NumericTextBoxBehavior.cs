/*
 * Swallows every KeyDown except the digit keys, the numpad digit keys, Backspace and Tab, so other
 * keys such as Delete or the arrow keys never reach the TextBox.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class NumericTextBoxBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.KeyDown += this.AssociatedObjectKeyDown;
        }

        private void AssociatedObjectKeyDown(object sender, KeyEventArgs e)
        {
            // Block the invalid key inputs
            // Allow: backspace and tab
            // Numbers are from 0-9 or NumPad 0-9
            if (!e.Handled && (e.Key < Key.D0 || e.Key > Key.D9)
                && (e.Key < Key.NumPad0 || e.Key > Key.NumPad9)
                && e.Key != Key.Back && e.Key != Key.Tab)
            {
                // Marking the event handled stops the TextBox from processing the key. Events
                // already handled elsewhere are left untouched.
                e.Handled = true;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            this.AssociatedObject.KeyDown -= this.AssociatedObjectKeyDown;
        }
    }
}
