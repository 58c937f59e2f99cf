/*
 * Switches the attached control between visual states when the mouse enters it, leaves it, or
 * releases the left button over it, with the target state for each event set through dependency
 * properties. OnAttached subscribes a handler only for events whose state name is non-empty, and
 * OnDetaching removes handlers under the same checks. Each handler passes the control, its state
 * name and UseTransition to VisualStateManager.GoToState.
 */
namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interactivity;
    public class ChangeVisualStateBehaviour : Behavior<Control>
    {
        /// <summary>
        /// Defaults to false, so a state change jumps straight to the target state instead of
        /// playing the template's transitions.
        /// </summary>
        public static readonly DependencyProperty UseTransitionProperty =
            DependencyProperty.Register("UseTransition", typeof(bool), typeof(ChangeVisualStateBehaviour), new PropertyMetadata(false));

        /// <summary>
        /// A null default leaves the mouse-enter handler unsubscribed unless a name is set before
        /// attaching, and the same holds for the two state-name properties below.
        /// </summary>
        public static readonly DependencyProperty MouseEnterStateNameProperty =
            DependencyProperty.Register("MouseEnterStateName", typeof(string), typeof(ChangeVisualStateBehaviour), new PropertyMetadata(null));

        public static readonly DependencyProperty MouseLeaveStateNameProperty =
            DependencyProperty.Register("MouseLeaveStateName", typeof(string), typeof(ChangeVisualStateBehaviour), new PropertyMetadata(null));

        public static readonly DependencyProperty MouseLeftButtonUpStateNameProperty =
            DependencyProperty.Register("MouseLeftButtonUpStateName", typeof(string), typeof(ChangeVisualStateBehaviour), new PropertyMetadata(null));


        public bool UseTransition
        {
            get { return (bool)this.GetValue(UseTransitionProperty); }
            set { this.SetValue(UseTransitionProperty, value); }
        }

        public string MouseEnterStateName
        {
            get { return (string)this.GetValue(MouseEnterStateNameProperty); }
            set { this.SetValue(MouseEnterStateNameProperty, value); }
        }

        public string MouseLeaveStateName
        {
            get { return (string)this.GetValue(MouseLeaveStateNameProperty); }
            set { this.SetValue(MouseLeaveStateNameProperty, value); }
        }

        public string MouseLeftButtonUpStateName
        {
            get { return (string)this.GetValue(MouseLeftButtonUpStateNameProperty); }
            set { this.SetValue(MouseLeftButtonUpStateNameProperty, value); }
        }

        /// <summary>
        /// State names are read once here, so a name first set after the behavior is attached does
        /// not subscribe its event; for example, with only MouseEnterStateName set, only MouseEnter
        /// is hooked.
        /// </summary>
        protected override void OnAttached()
        {
            if (!string.IsNullOrEmpty(MouseEnterStateName))
            {
                AssociatedObject.MouseEnter += AssociatedObjectOnMouseEnter;
            }
            if (!string.IsNullOrEmpty(MouseLeaveStateName))
            {
                AssociatedObject.MouseLeave += AssociatedObjectOnMouseLeave;
            }
            if (!string.IsNullOrEmpty(MouseLeftButtonUpStateName))
            {
                AssociatedObject.MouseLeftButtonUp += AssociatedObjectOnMouseLeftButtonUp;
            }
        }

        /// <summary>
        /// Repeats the non-empty checks from OnAttached to choose which handlers to remove.
        /// </summary>
        protected override void OnDetaching()
        {
            if (!string.IsNullOrEmpty(MouseEnterStateName))
            {
                AssociatedObject.MouseEnter -= AssociatedObjectOnMouseEnter;
            }
            if (!string.IsNullOrEmpty(MouseLeaveStateName))
            {
                AssociatedObject.MouseLeave -= AssociatedObjectOnMouseLeave;
            }
            if (!string.IsNullOrEmpty(MouseLeftButtonUpStateName))
            {
                AssociatedObject.MouseLeftButtonUp -= AssociatedObjectOnMouseLeftButtonUp;
            }
        }

        /// <summary>
        /// The sender is the associated Control; the result of GoToState is discarded, so a name
        /// that matches no state in the control's template leaves the visual state unchanged.
        /// </summary>
        private void AssociatedObjectOnMouseEnter(object sender, MouseEventArgs e)
        {
            VisualStateManager.GoToState((Control)sender, MouseEnterStateName, UseTransition);
        }

        private void AssociatedObjectOnMouseLeave(object sender, MouseEventArgs e)
        {
            VisualStateManager.GoToState((Control)sender, MouseLeaveStateName, UseTransition);
        }

        private void AssociatedObjectOnMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            VisualStateManager.GoToState((Control)sender, MouseLeftButtonUpStateName, UseTransition);
        }
    }
}
