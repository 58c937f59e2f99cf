using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// Mouse Left Button up event behavior.
    /// </summary>
    public class MouseLeftButtonUpCommandBehavior : Behavior<FrameworkElement>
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

        /// <summary>
        /// Gets or sets the CommandParameter.
        /// </summary>
        /// <value>
        /// The CommandParameter.
        /// </value>
        public object CommandParameter
        {
            get { return this.GetValue(CommandParameterProperty); }
            set { this.SetValue(CommandParameterProperty, value); }
        }

        #endregion
	
		#region Behavior Overridden methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.MouseLeftButtonUp += this.AssociatedObjectOnMouseLeftButtonUp;
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching()
        {
            // base.OnDetaching is not called here, unlike in OnAttached.
            this.AssociatedObject.MouseLeftButtonUp -= this.AssociatedObjectOnMouseLeftButtonUp;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Handle the MouseLeftButtonUp event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="mouseButtonEventArgs">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void AssociatedObjectOnMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Clicks made while Command is not set are ignored.
            if (this.Command != null && this.Command.CanExecute(this.CommandParameter))
            {
                this.Command.Execute(this.CommandParameter);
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
            typeof(MouseLeftButtonUpCommandBehavior), // Parent type.
            null);

        /// <summary>
        /// Gets or sets the CommandParameter Property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(
            "CommandParameter", // Property name.
            typeof(object), // Property data type.
            typeof(MouseLeftButtonUpCommandBehavior), // Parent type.
            new PropertyMetadata(null));

         #endregion
    }
}
