/*
 * Runs ClosedCommand with ClosedCommandParameter when the attached RadWindow raises Closed, so a
 * view model can react to the window closing through a binding.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class RadWindowEventsBehavior : Behavior<RadWindow>
    {
        public static readonly DependencyProperty ClosedCommandProperty = DependencyProperty.Register("ClosedCommand", typeof(ICommand), typeof(RadWindowEventsBehavior), new PropertyMetadata(null));
        public ICommand ClosedCommand
        {
            get { return (ICommand)GetValue(ClosedCommandProperty); }
            set { SetValue(ClosedCommandProperty, value); }
        }

        /// <summary>
        /// Both properties are read when the window closes, so the value bound at that moment is
        /// the one used.
        /// </summary>
        public static readonly DependencyProperty ClosedCommandParameterProperty = DependencyProperty.Register("ClosedCommandParameter", typeof(object), typeof(RadWindowEventsBehavior), new PropertyMetadata(null));
        public object ClosedCommandParameter
        {
            get { return GetValue(ClosedCommandParameterProperty); }
            set { SetValue(ClosedCommandParameterProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Closed += AssociatedObjectClosed;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Closed -= AssociatedObjectClosed;
        }

        private void AssociatedObjectClosed(object sender, WindowClosedEventArgs e)
        {
            // CanExecute and Execute get the same parameter; the window is already closed here,
            // and when the command is unset or CanExecute returns false nothing else runs.
            if (ClosedCommand != null && ClosedCommand.CanExecute(ClosedCommandParameter))
            {
                ClosedCommand.Execute(ClosedCommandParameter);
            }
        }
    }
}
