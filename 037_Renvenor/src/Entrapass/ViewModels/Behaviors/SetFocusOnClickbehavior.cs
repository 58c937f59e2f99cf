/*
 * Moves keyboard focus to a chosen control each time the attached button is clicked. OnAttached
 * subscribes to the button's Click event, and the handler calls Focus on TargetControl when one is
 * set. OnDetaching unsubscribes first and then clears TargetControl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class SetFocusOnClickbehavior : Behavior<Button>
    {
        #region Dependency Properties
        public static readonly DependencyProperty TargetControlProperty =
            DependencyProperty.Register("TargetControl", typeof(Control), typeof(SetFocusOnClickbehavior),
                                        new PropertyMetadata(null));

        public Control TargetControl
        {
            get { return (Control)GetValue(TargetControlProperty); }
            set { SetValue(TargetControlProperty, value); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the AssociatedObject.
        /// </remarks>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Click += AssociatedObject_Click;
        }
        #endregion

        #region Event Handlers
        private void AssociatedObject_Click(object sender, RoutedEventArgs e)
        {
            // With no TargetControl bound, a click leaves focus wherever the button's own handling
            // puts it.
            if (TargetControl != null)
            {
                TargetControl.Focus();
            }
        }
        #endregion

        protected override void OnDetaching()
        {
            AssociatedObject.Click -= AssociatedObject_Click;

            // Clearing the property drops the behavior's reference to the target control once it
            // is detached from the button.
            TargetControl = null;
            base.OnDetaching();
        }
    }
}
