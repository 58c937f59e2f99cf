/*
 * Copies a FrameworkElement's rendered width into the RealWidth dependency property so that
 * bindings can read it. The value is written on each SizeChanged event, so it stays at the double
 * default of 0 until layout first sizes the element.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class ElementWidthBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty RealWidthProperty = DependencyProperty.Register("RealWidth",
            typeof (double), typeof (ElementWidthBehavior), null);

        /// <summary>
        /// Gets or sets the actual width of the associated element.
        /// </summary>
        public double RealWidth
        {
            get { return (double) GetValue(RealWidthProperty); }
            set { SetValue(RealWidthProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SizeChanged += AssociatedObject_SizeChanged;
        }

        private void AssociatedObject_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only the width is copied; a height-only change still raises the event and writes the
            // same width again.
            RealWidth = e.NewSize.Width;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SizeChanged -= AssociatedObject_SizeChanged;
        }
    }
}
