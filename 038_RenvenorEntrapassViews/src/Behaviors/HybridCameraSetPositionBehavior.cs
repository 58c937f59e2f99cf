/*
 * Lets a binding seek the attached HybridCamera by passing each newly set NewDateTime value to
 * SetTimePosition.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using Renvenor.Entrapass.Views.Operation.Video;

namespace Renvenor.Entrapass.Views.Behaviors
{
    public class HybridCameraSetPositionBehavior : Behavior<HybridCamera>
    {
        public static readonly DependencyProperty NewDateTimeProperty =
            DependencyProperty.Register
            ("NewDateTime", typeof(DateTime?), typeof(HybridCameraSetPositionBehavior), new PropertyMetadata(null, PropertyChangedCallback));

        public DateTime? NewDateTime
        {
            get { return (DateTime?)GetValue(NewDateTimeProperty); }
            set { SetValue(NewDateTimeProperty, value); }
        }

        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Null and DateTime.MinValue are both treated as "no position" and ignored. The
            // callback runs only when the value changes, so assigning the same date twice seeks
            // only once unless the value passes through another value in between.
            if (d == null || e.NewValue == null || (DateTime?)e.NewValue == DateTime.MinValue)
                return;

            var behavior = d as HybridCameraSetPositionBehavior;

            behavior.AssociatedObject.SetTimePosition((DateTime)e.NewValue);
        }
    }
}
