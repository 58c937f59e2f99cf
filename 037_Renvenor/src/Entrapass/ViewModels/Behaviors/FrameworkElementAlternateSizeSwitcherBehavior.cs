/*
 * Switches a FrameworkElement between its own size and an alternate size whenever IsAlternateSize
 * changes. OnAttached records the element's Width, Height, MinWidth and MinHeight as they stand at
 * that moment, and ChangeSize either applies the alternate values or restores the recorded ones.
 * An alternate value equal to -1 means keep the recorded value for that dimension. Both the
 * property callback and OnAttached go through ChangeSize, so the flag may be set before or after
 * the behavior is attached.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class FrameworkElementAlternateSizeSwitcherBehavior : Behavior<FrameworkElement>
    {
        #region Alternate Dependency Properties

        public static readonly DependencyProperty AlternateMinWidthProperty = DependencyProperty.Register("AlternateMinWidth", typeof(double), typeof(FrameworkElementAlternateSizeSwitcherBehavior), new PropertyMetadata(default(double)));
        public double AlternateMinWidth
        {
            get { return (double)GetValue(AlternateMinWidthProperty); }
            set { SetValue(AlternateMinWidthProperty, value); }
        }

        public static readonly DependencyProperty AlternateMinHeightProperty = DependencyProperty.Register("AlternateMinHeight", typeof(double), typeof(FrameworkElementAlternateSizeSwitcherBehavior), new PropertyMetadata(default(double)));
        public double AlternateMinHeight
        {
            get { return (double)GetValue(AlternateMinHeightProperty); }
            set { SetValue(AlternateMinHeightProperty, value); }
        }
        
        /// <summary>
        /// The default of -1 is the marker that ChangeSize tests for, so an AlternateWidth left
        /// unset keeps the recorded width in alternate mode.
        /// </summary>
        public static readonly DependencyProperty AlternateWidthProperty = DependencyProperty.Register("AlternateWidth", typeof(double), typeof(FrameworkElementAlternateSizeSwitcherBehavior), new PropertyMetadata(default(double) - 1));
        public double AlternateWidth
        {
            get { return (double)GetValue(AlternateWidthProperty); }
            set { SetValue(AlternateWidthProperty, value); }
        }

        public static readonly DependencyProperty AlternateHeightProperty = DependencyProperty.Register("AlternateHeight", typeof(double), typeof(FrameworkElementAlternateSizeSwitcherBehavior), new PropertyMetadata(default(double) - 1));
        public double AlternateHeight
        {
            get { return (double)GetValue(AlternateHeightProperty); }
            set { SetValue(AlternateHeightProperty, value); }
        }
        
        #endregion

        public static readonly DependencyProperty IsAlternateSizeProperty = DependencyProperty.Register(
            "IsAlternateSize", typeof (bool), typeof (FrameworkElementAlternateSizeSwitcherBehavior), new PropertyMetadata(default(bool), IsAlternateSizeChanged));
        /// <summary>
        /// Called on every change of IsAlternateSize, including changes made before the behavior is
        /// attached; ChangeSize then returns early, and OnAttached applies the value later.
        /// </summary>
        private static void IsAlternateSizeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var behavior = (FrameworkElementAlternateSizeSwitcherBehavior) dependencyObject;
            var isAlternateSize = (bool) dependencyPropertyChangedEventArgs.NewValue;

            behavior.ChangeSize(isAlternateSize);            
        }
        public bool IsAlternateSize
        {
            get { return (bool) GetValue(IsAlternateSizeProperty); }
            set { SetValue(IsAlternateSizeProperty, value); }
        }

        /// <summary>
        /// Recorded once in OnAttached and never refreshed, so size changes made to the element
        /// afterwards are overwritten when the flag toggles. An element whose Width was never set
        /// records NaN, and restoring NaN returns it to automatic sizing.
        /// </summary>
        private double intialWidth;
        private double initialHeight;
        private double initialMinWidth;
        private double initialMinHeight;
        protected override void OnAttached()
        {
            base.OnAttached();

            intialWidth = AssociatedObject.Width;
            initialHeight = AssociatedObject.Height;
            initialMinHeight = AssociatedObject.MinHeight;
            initialMinWidth = AssociatedObject.MinWidth;

            // Must come after the capture above: applying an alternate size first would make the
            // recorded values the alternate ones.
            ChangeSize(IsAlternateSize);
        }

        private void ChangeSize(bool isAlternateSize)
        {
            if (AssociatedObject == null)
                return;

            if (isAlternateSize)
            {
                // Example: with AlternateWidth 400 the element gets Width 400; with AlternateWidth
                // left at -1 it gets back the recorded width.
                AssociatedObject.Width = AlternateWidth.Equals(default(double) - 1) ? intialWidth : AlternateWidth;
                AssociatedObject.Height = AlternateHeight.Equals(default(double) - 1) ? initialHeight : AlternateHeight;
                AssociatedObject.MinWidth = AlternateMinWidth.Equals(default(double) - 1) ? initialMinWidth : AlternateMinWidth;
                AssociatedObject.MinHeight = AlternateMinHeight.Equals(default(double) - 1) ? initialMinHeight : AlternateMinHeight;
            }
            else
            {
                AssociatedObject.Width = intialWidth;
                AssociatedObject.Height = initialHeight;
                AssociatedObject.MinHeight = initialMinHeight;
                AssociatedObject.MinWidth = initialMinWidth;
            }
        }
    }
}
