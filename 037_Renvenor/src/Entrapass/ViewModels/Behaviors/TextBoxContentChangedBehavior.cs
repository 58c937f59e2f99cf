/*
 * Pushes the text of a TextBox or PasswordBox to its binding source on every change, without
 * waiting for the binding's own update trigger. On attach it subscribes to the matching change
 * event and captures the binding expression of Text or Password. Each change then calls
 * UpdateSource on that expression. Other element types can be attached but get no handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class TextBoxContentChangedBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Captured once on attach. It stays null if the property had no binding at that moment,
        /// and in that case changes are ignored.
        /// </summary>
        private BindingExpression associatedObjectTextualBinding;

        public static readonly DependencyProperty CommandProperty = DependencyProperty
            .Register("Command", typeof(ICommand), typeof(TextBoxContentChangedBehavior), null);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Sealed, together with OnDetaching, so subclasses extend only the change handler and
        /// subscribing and unsubscribing stay paired.
        /// </summary>
        protected sealed override void OnAttached()
        {
            base.OnAttached();

            if (AssociatedObject is TextBox)
            {
                ((TextBox)AssociatedObject).TextChanged += OnAssociatedObjectTextChange;
                associatedObjectTextualBinding = AssociatedObject.GetBindingExpression(TextBox.TextProperty);
            }
            else if (AssociatedObject is PasswordBox)
            {
                ((PasswordBox)AssociatedObject).PasswordChanged += OnAssociatedObjectTextChange;
                associatedObjectTextualBinding = AssociatedObject.GetBindingExpression(PasswordBox.PasswordProperty);
            }
        }

        /// <summary>
        /// Overrides should call this base version so the binding source is still updated.
        /// </summary>
        protected virtual void OnAssociatedObjectTextChange(object sender, RoutedEventArgs routedEventArgs)
        {
            if (associatedObjectTextualBinding != null)
            {
                //write source textbox, write to the ViewModel
                associatedObjectTextualBinding.UpdateSource();
            }
        }

        protected sealed override void OnDetaching()
        {
            base.OnDetaching();

            if (AssociatedObject is TextBox)
            {
                ((TextBox)AssociatedObject).TextChanged -= OnAssociatedObjectTextChange;
            }
            else if (AssociatedObject is PasswordBox)
            {
                ((PasswordBox)AssociatedObject).PasswordChanged -= OnAssociatedObjectTextChange;
            }
        }
    }
}
