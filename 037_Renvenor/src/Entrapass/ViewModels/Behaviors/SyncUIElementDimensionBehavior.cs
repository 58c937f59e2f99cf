/*
 * Copies the attached element's rendered height and width into two dependency properties so they
 * can be bound. The values are copied once on Loaded and again on every SizeChanged. Both read 0
 * until the first of those events arrives.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class SyncUIElementDimensionBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty ActualHeightProperty = DependencyProperty.Register("ActualHeight", typeof (double),
        typeof (SyncUIElementDimensionBehavior), new PropertyMetadata(0d));

        public double ActualHeight
        {
            get { return (double)GetValue(ActualHeightProperty); }
            set { SetValue(ActualHeightProperty, value); }
        }

        public static readonly DependencyProperty ActualWidthProperty = DependencyProperty.Register("ActualWidth", typeof(double),
        typeof(SyncUIElementDimensionBehavior), new PropertyMetadata(0d));

        public double ActualWidth
        {
            get { return (double)GetValue(ActualWidthProperty); }
            set { SetValue(ActualWidthProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SizeChanged += AssociatedObjectOnSizeChanged;
            AssociatedObject.Loaded += AssociatedObjectOnLoaded;
        }

        private void AssociatedObjectOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Loaded fills in the values in case no size change arrives after attaching.
            ActualHeight = AssociatedObject.ActualHeight;
            ActualWidth = AssociatedObject.ActualWidth;
        }

        private void AssociatedObjectOnSizeChanged(object sender, SizeChangedEventArgs args)
        {
            // Takes the size reported by the event. For example, a resize to 300 by 200 sets
            // ActualWidth to 300 and ActualHeight to 200.
            ActualHeight = args.NewSize.Height;
            ActualWidth = args.NewSize.Width;
        }
    }
}
