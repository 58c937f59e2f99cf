/*
 * Caps the time typed into a masked text box at a configured hours/minutes/seconds limit. Once the
 * box has loaded, each pending value is parsed as a time span. If it exceeds the limit, the change
 * is cancelled and the limit is written into the box instead.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.Views.Converters;

namespace Renvenor.Entrapass.Views.Behaviors
{
    public class MaxTimePreventRadMaskedTextBoxBehavior : Behavior<RadMaskedTextBox>
    {
        public int? Hours { get; set; }

        public int? Minutes { get; set; }

        public int? Seconds { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObjectOnLoaded;
        }

        private void AssociatedObjectOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            AssociatedObject.ValueChanging += AssociatedObject_ValueChanging;
        }

        private void AssociatedObject_ValueChanging(object sender, RadMaskedTextBoxValueChangingEventArgs e)
        {
            // When Seconds is set, the six-digit format is used; otherwise only hours and minutes
            // are parsed.
            var timeSpan = Seconds.HasValue
                                ?
                                    new TimeSpanToStringConverter().CreateTimeSpanFromString(e.NewValue, "hhmmss")
                                : new TimeSpanToStringConverter().CreateTimeSpanFromString(e.NewValue, "hhmm");

            // Unset parts count as zero, so Hours 23 and Minutes 59 with no Seconds give a limit
            // of 23:59:00.
            var maxValue = new TimeSpan(Hours ?? 0,
                                        Minutes ?? 0,
                                        Seconds ?? 0);
            
            if (timeSpan > maxValue)
            {
                e.Handled = true;
                AssociatedObject.MaskedText = maxValue.ToString();
            }
        }

        protected override void OnDetaching()
        {
            AssociatedObject.ValueChanging -= AssociatedObject_ValueChanging;
            AssociatedObject.Loaded -= AssociatedObjectOnLoaded;
        }
    }
}
