using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.Views.Controls;

namespace Renvenor.Entrapass.Views.Behaviors
{
    /// <summary>
    /// Pushes MaxRange into the slider's MaximumRangeSpan, limiting how far apart the two thumbs
    /// can be.
    /// </summary>
    public class MaxRangeSliderBehavior:Behavior<ExportRadSliderControl>
    {
        public static readonly DependencyProperty MaxRangeProperty =
            DependencyProperty.Register("MaxRange", typeof(double), typeof(MaxRangeSliderBehavior), new PropertyMetadata(0.0,MaxExportChanged));


        /// <summary>
        /// Runs only when the value changes, so the default 0.0 is never pushed; AssociatedObject
        /// is null if set before attaching, so OnAttached pushes the value then.
        /// </summary>
        private static void MaxExportChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null && ((MaxRangeSliderBehavior)d).AssociatedObject != null)
            {
                ((MaxRangeSliderBehavior)d).AssociatedObject.MaximumRangeSpan = (double)e.NewValue;
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            if (ReadLocalValue(MaxRangeProperty) != DependencyProperty.UnsetValue)
            {
                AssociatedObject.MaximumRangeSpan = MaxRange;
            }
        }

        public double MaxRange
        {
            get { return (double)GetValue(MaxRangeProperty); }
            set { SetValue(MaxRangeProperty, value); }
        }
    }
}
