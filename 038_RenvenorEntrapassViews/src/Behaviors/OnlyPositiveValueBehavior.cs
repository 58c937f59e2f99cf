/*
 * Blocks negative numbers in a masked text box by cancelling any value change whose new value is a
 * negative double.
 */
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Behaviors
{
    public class OnlyPositiveValueBehavior : Behavior<RadMaskedTextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.ValueChanging += AssociatedObjectOnValueChanging;
        }

        private void AssociatedObjectOnValueChanging(
            object sender,
            RadMaskedTextBoxValueChangingEventArgs radMaskedTextBoxValueChangingEventArgs)
        {
            // Values that are not doubles, including null, pass through unchecked.
            if (!(radMaskedTextBoxValueChangingEventArgs.NewValue is double))
                return;
            // Zero passes; only values strictly below it, such as -0.5, are rejected.
            if ((double)radMaskedTextBoxValueChangingEventArgs.NewValue < 0)
            {
                radMaskedTextBoxValueChangingEventArgs.Handled = true;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.ValueChanging -= AssociatedObjectOnValueChanging;
        }
    }
}
