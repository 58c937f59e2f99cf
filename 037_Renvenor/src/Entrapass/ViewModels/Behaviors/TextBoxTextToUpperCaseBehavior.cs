/*
 * Forces a TextBox's text to upper case on every change, using current-culture casing, and keeps
 * the caret where it was.
 */
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class TextBoxTextToUpperCaseBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.TextChanged += AssociatedObjectOnTextChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.TextChanged -= AssociatedObjectOnTextChanged;
        }

        private void AssociatedObjectOnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            // Saved before Text is replaced, because that assignment moves the caret; it is
            // restored right after.
            var caretIndex = AssociatedObject.SelectionStart;
            AssociatedObject.Text = AssociatedObject.Text.ToUpper();
            AssociatedObject.SelectionStart = caretIndex;
        }
    }
}
