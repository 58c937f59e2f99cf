/*
 * Records where the left mouse button was released over a ListBox, in the list box's own
 * coordinates, into the bindable Position property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class MouseUpOnListBoxBehavior : Behavior<ListBox>
    {
        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof (Point), typeof (MouseUpOnListBoxBehavior), new PropertyMetadata(default(Point)));

        /// <summary>
        /// Starts at (0,0) and is overwritten on each release; a release at the same point as the
        /// last one sets an equal value and raises no property change.
        /// </summary>
        public Point Position
        {
            get { return (Point) GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }


        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseLeftButtonUp += AssociatedObjectMouseLeftButtonUp;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.MouseLeftButtonUp -= AssociatedObjectMouseLeftButtonUp;
        }

        private void AssociatedObjectMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Position = e.GetPosition(AssociatedObject);
        }
    }
}
