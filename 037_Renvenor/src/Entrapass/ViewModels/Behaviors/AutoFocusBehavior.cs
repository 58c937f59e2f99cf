namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    /// <summary>
    /// Gives the control focus once it has loaded. A text box also gets its caret at the end of its
    /// text.
    /// </summary>
    public class AutoFocusBehavior : Behavior<Control>
    {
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
            // Focus is set on Loaded, because the control cannot take focus before it is in the
            // visual tree.
            this.AssociatedObject.Loaded += this.AssociatedObjectLoaded;
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            this.AssociatedObject.Focus();

            var textBox = this.AssociatedObject as TextBox;
            if (textBox != null)
            {
                // Puts the caret after the last character with no selection. For "abc" the caret
                // goes to index 3.
                textBox.SelectionStart = textBox.Text.Length;
                textBox.SelectionLength = 0;
            }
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
            this.AssociatedObject.Loaded -= this.AssociatedObjectLoaded;
        }

        #endregion
    }
}
