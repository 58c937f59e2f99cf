using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// Mouse event behavior.
    /// </summary>
    public class MouseEnterCommandBehavior : Behavior<FrameworkElement>
    {
        #region Behavior Properties

        /// <summary>
        /// Gets or sets the Command.
        /// </summary>
        /// <value>
        /// The Command.
        /// </value>
        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }
        #endregion

        #region Behavior Overridden methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.MouseEnter += this.AssociatedObjectOnMouseEnter;
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching()
        {
            // base.OnDetaching is not called here, unlike in OnAttached.
            this.AssociatedObject.MouseEnter -= this.AssociatedObjectOnMouseEnter;
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Handle the MouseEnter event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="mouseButtonEventArgs">The <see cref="System.Windows.Input.MouseEventArgs"/> instance containing the event data.</param>
        private void AssociatedObjectOnMouseEnter(object sender, MouseEventArgs mouseButtonEventArgs)
        {
            // Runs on every mouse enter without a CanExecute check, always with a null parameter;
            // a null Command is skipped.
            var command = this.Command;
            if (command != null)
            {
                command.Execute(null);
            }
        }
        #endregion

        #region Behavior Properties

        /// <summary>
        /// Gets or sets the Command Property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(
            "Command", // Property name.
            typeof(ICommand), // Property data type.
            typeof(MouseEnterCommandBehavior), // Parent type.
            null);

         #endregion
    }
}
