/*
 * Lets the user drag an element by changing PositionX and PositionY with the mouse. A left-button
 * press on the element starts a drag and records the pointer position. Mouse moves are handled on
 * MouseMoveContainer rather than on the element, so the drag keeps following the pointer outside
 * the element's bounds. A left-button release on the element ends the drag and runs
 * ItemDroppedCommand. This class changes only PositionX and PositionY, so whatever is bound to
 * them decides where the element is drawn.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class MapComponentMovementBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// True between a left-button press and release on the element; mouse moves outside that
        /// span change nothing.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// The last pointer position relative to the root of the visual tree, used as the base for
        /// the next move's offset.
        /// </summary>
        private double mouseHorizontalPosition;
        private double mouseVerticalPosition;

        /// <summary>
        /// No metadata is given, so both positions start at 0.
        /// </summary>
        public static readonly DependencyProperty PositionXProperty =
            DependencyProperty.Register(
                "PositionX",
                typeof(double),
                typeof(MapComponentMovementBehavior),
                null);

        public double PositionX
        {
            get { return (double)GetValue(PositionXProperty); }
            set { SetValue(PositionXProperty, value); }
        }

        public static readonly DependencyProperty PositionYProperty =
            DependencyProperty.Register(
                "PositionY",
                typeof(double),
                typeof(MapComponentMovementBehavior),
                null);

        public double PositionY
        {
            get { return (double)GetValue(PositionYProperty); }
            set { SetValue(PositionYProperty, value); }
        }

        public static readonly DependencyProperty MouseMoveContainerProperty =
            DependencyProperty.Register(
            "MouseMoveContainer",
            typeof(UIElement),
            typeof(MapComponentMovementBehavior),
            new PropertyMetadata(null, OnMouseMoveContainerChanged));

        private static void OnMouseMoveContainerChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var behavior = (MapComponentMovementBehavior)sender;
        }

        public UIElement MouseMoveContainer
        {
            get { return (UIElement)GetValue(MouseMoveContainerProperty); }
            set { SetValue(MouseMoveContainerProperty, value); }
        }

        public static readonly DependencyProperty ItemDroppedCommandProperty =
            DependencyProperty.Register("ItemDroppedCommand", typeof(ICommand), typeof(MapComponentMovementBehavior), null);

        public ICommand ItemDroppedCommand
        {
            get { return (ICommand)GetValue(ItemDroppedCommandProperty); }
            set { SetValue(ItemDroppedCommandProperty, value); }
        }

        private void ItemMouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                // Positions move by the pointer's travel since the last event: a press at (100,
                // 50) and a move to (110, 45) add 10 to PositionX and -5 to PositionY, and (110,
                // 45) becomes the new base.
                var offsetY = e.GetPosition(null).Y - mouseVerticalPosition;
                var offsetX = e.GetPosition(null).X - mouseHorizontalPosition;
                mouseVerticalPosition = e.GetPosition(null).Y;
                mouseHorizontalPosition = e.GetPosition(null).X;
                PositionX += offsetX;
                PositionY += offsetY;
            }
        }

        private void OnItemsChanged()
        {
            // The behavior itself is the command parameter, so the handler can read the final
            // PositionX and PositionY; the command runs only if CanExecute returns true.
            if (ItemDroppedCommand != null && ItemDroppedCommand.CanExecute(this))
                ItemDroppedCommand.Execute(this);
        }

        void MapTemplatedComponentControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            isDragging = false;
            OnItemsChanged();
        }

        void MapTemplatedComponentControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isDragging = true;
            mouseVerticalPosition = e.GetPosition(null).Y;
            mouseHorizontalPosition = e.GetPosition(null).X;
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseLeftButtonDown += MapTemplatedComponentControl_MouseLeftButtonDown;
            AssociatedObject.MouseLeftButtonUp += MapTemplatedComponentControl_MouseLeftButtonUp;
            // MouseMoveContainer is subscribed directly here, so it has to be set before the
            // behavior attaches.
            MouseMoveContainer.MouseMove += ItemMouseMove;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseLeftButtonDown -= MapTemplatedComponentControl_MouseLeftButtonDown;
            AssociatedObject.MouseLeftButtonUp -= MapTemplatedComponentControl_MouseLeftButtonUp;
            MouseMoveContainer.MouseMove -= ItemMouseMove;
            base.OnDetaching();
        }
    }
}
