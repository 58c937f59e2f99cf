using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// Press Enter Key behavior. When user press "Enter" key, the associated command will be executed.
    /// </summary>
    public class PressEnterKeyBehavior : Behavior<FrameworkElement>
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
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        #endregion

        #region Dependency Property

        /// <summary>
        /// Gets or sets the Command Property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(
            "Command", // Property name.
            typeof(ICommand), // Property data type.
            typeof(PressEnterKeyBehavior),
            new PropertyMetadata((PropertyChangedCallback)null));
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

        private void AssociatedObject_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter always runs the command with a null parameter; nothing happens when
            // Command is not set.
            if (e.Key == Key.Enter)
            {
                if (this.Command != null && this.Command.CanExecute(null))
                {
                    this.Command.Execute(null);
                }
            }
        }

        #endregion

    }
}
