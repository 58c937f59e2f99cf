using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// TextBox mask behavior.
    /// </summary>
    public class MaskTextBoxBehavior : Behavior<TextBox>
    {
		#region Behavior Properties

        /// <summary>
        /// Gets or sets the mask.
        /// </summary>
        /// <value>
        /// The mask.
        /// </value>
        public string Mask
        {
            get { return (string)this.GetValue(MaskProperty); }
            set { this.SetValue(MaskProperty, value); }
        }

		#endregion
	
		#region Behavior Overridden methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            this.oldText = string.Empty;
            this.AssociatedObject.TextChanged += this.AssociatedObjectTextChanged;
        }

        private void AssociatedObjectTextChanged(object sender, TextChangedEventArgs e)
        {
            // Need to move forward user's text.
            if (this.AssociatedObject.Text.Length > this.oldText.Length)
            {
                int selectionStart = this.AssociatedObject.SelectionStart;

                // User's text is over mask's length, delete the text.
                if (selectionStart > this.Mask.Length)
                {
                    // Remove the last entered text.
                    this.AssociatedObject.Text = this.AssociatedObject.Text.Remove(selectionStart - 1);
                    this.AssociatedObject.SelectionStart = selectionStart;
                }
                else if (selectionStart < this.Mask.Length) // Need add some text because current text is mask's one.
                {
                    // The mask character at the caret position is checked; "#" means the user
                    // types there, and any other character is appended automatically as a literal.
                    string tmpMask = this.Mask.Substring(selectionStart, 1);

                    if (tmpMask != "#") // mask character is not a placeholder
                    {
                        // Literals are always appended at the end of the text, so this assumes the
                        // user is typing at the end; setting Text raises TextChanged again, which
                        // this handler re-enters.
                        this.AssociatedObject.Text += tmpMask;
                        this.AssociatedObject.SelectionStart = selectionStart + 1;
                    }
                }
            }
            
            this.oldText = this.AssociatedObject.Text;
        }

        /// <summary>
        /// Called when [detaching].
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            this.AssociatedObject.TextChanged -= this.AssociatedObjectTextChanged;
        }

		#endregion
	
		#region Behavior Properties

        /// <summary>
        /// Mask Behavior Dependency Property.
        /// </summary>
        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.Register("Mask", typeof(string), typeof(MaskTextBoxBehavior), null);

		#endregion

        /// <summary>
        /// The old text.
        /// </summary>
        private string oldText;
    }
}
