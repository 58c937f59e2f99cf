using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// Double Click behavior
    /// </summary>
    public class DoubleClickBehavior : Behavior<UIElement>
    {
        #region Public Properties

        /// <summary>
        ///     Gets or sets the command executed on double click.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the command parameter.
        /// </summary>
        public object Property
        {
            get { return this.GetValue(PropertyProperty); }
            set { this.SetValue(PropertyProperty, value); }
        }

        #endregion

        #region Public Methods and Operators

        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.MouseLeftButtonDown += this.OnMouseButtonDown;
        }

        #endregion

        #region Methods

        protected override void OnDetaching()
        {
            base.OnDetaching();

            this.AssociatedObject.MouseLeftButtonDown -= this.OnMouseButtonDown;
        }

        /// <summary>
        ///     Handles the mouse left button down event and detects a double click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            // MinValue marks that no click is pending, so the first click only records a time.
            if (this.previousClick == DateTime.MinValue)
            {
                this.previousClick = DateTime.Now;
            }
            else if (DateTime.Now.Subtract(this.previousClick).TotalMilliseconds <= 200)
            {
                this.previousClick = DateTime.MinValue;

                // Property is passed as the command parameter, and a null Command is ignored.
                if (this.Command != null && this.Command.CanExecute(this.Property))
                {
                    this.Command.Execute(this.Property);
                }
            }
            else
            {
                // A press that comes too late becomes the first click of a new pair.
                this.previousClick = DateTime.Now;
            }
        }

        #endregion

        #region Static Fields

        /// <summary>
        ///     Identifies the <see cref="Command" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(DoubleClickBehavior), new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="Property" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty PropertyProperty = DependencyProperty.Register(
            "Property", typeof(object), typeof(DoubleClickBehavior), new PropertyMetadata(null));

        #endregion

        #region Fields

        /// <summary>
        ///     The previous click.
        /// </summary>
        private DateTime previousClick;

        #endregion
    }
}
