/*
 * Runs a bound command, passing CommandParameter, when a chosen key goes down on the element or
 * inside it. Before the command runs, a focused TextBox has its Text binding pushed to the source
 * so the command sees what was typed. IsDisabled turns the behavior off without detaching it.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Controls;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class PressKeyToCommandBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// These properties are registered without metadata, so Key defaults to Key.None and
        /// IsDisabled to false.
        /// </summary>
        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.Register("Key", typeof(Key), typeof(PressKeyToCommandBehavior), null);

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(PressKeyToCommandBehavior), null);

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(PressKeyToCommandBehavior), null);

        public static readonly DependencyProperty IsDisabledProperty =
            DependencyProperty.Register("IsDisabled", typeof(bool), typeof(PressKeyToCommandBehavior), null);

        public Key Key
        {
            get { return (Key)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public ICommand CommandParameter
        {
            get { return (ICommand)GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public bool IsDisabled
        {
            get { return (bool)GetValue(IsDisabledProperty); }
            set { SetValue(IsDisabledProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.KeyDown += AssociatedObjectKeyDown;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.KeyDown -= AssociatedObjectKeyDown;
        }

        private void AssociatedObjectKeyDown(object sender, KeyEventArgs e)
        {
            // All conditions must hold; for example, with Key set to Enter and IsDisabled true,
            // pressing Enter does nothing.
            if (e.Key == Key && Command != null && Command.CanExecute(GetValue(CommandParameterProperty)) && !IsDisabled)
            {
                var focusedElement = FocusManager.GetFocusedElement();
                if (focusedElement is TextBox)
                {
                    var textBox = (TextBox)focusedElement;
                    // In a multi-line TextBox, Enter inserts a new line and does not run the
                    // command.
                    if (textBox.AcceptsReturn && Key == Key.Enter) return;
                    var be = textBox.GetBindingExpression(TextBox.TextProperty);
                    // A TextBox binding normally updates its source on lost focus, so without this
                    // step the command would read the text as it was before typing.
                    if (be != null) be.UpdateSource(); 
                }

                Command.Execute(GetValue(CommandParameterProperty));
            }
        }
    }
}
