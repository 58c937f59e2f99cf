using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Renvenor.Entrapass.Views.Controls
{
    /// <summary>
    /// The background of the playback's export timeline, from StartTime (left edge) to EndTime (right
    /// edge): pressing the marker starts a drag, releasing it ends the drag at the date under the mouse.
    /// It lives here, below the views, because a view models' behavior (CommandOnDragEventsBehavior)
    /// attaches to it.
    /// </summary>
    public class ExportTimeLineBackgroundControl : Control
    {
        public static readonly DependencyProperty StartTimeProperty =
            DependencyProperty.Register("StartTime", typeof(DateTime), typeof(ExportTimeLineBackgroundControl), new PropertyMetadata(default(DateTime)));

        public static readonly DependencyProperty EndTimeProperty =
            DependencyProperty.Register("EndTime", typeof(DateTime), typeof(ExportTimeLineBackgroundControl), new PropertyMetadata(default(DateTime)));

        public DateTime StartTime
        {
            get { return (DateTime)GetValue(StartTimeProperty); }
            set { SetValue(StartTimeProperty, value); }
        }

        public DateTime EndTime
        {
            get { return (DateTime)GetValue(EndTimeProperty); }
            set { SetValue(EndTimeProperty, value); }
        }

        public event EventHandler DragStarted;

        public event EventHandler<DateEventArgs> DragCompleted;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            CaptureMouse();
            DragStarted?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!IsMouseCaptured)
            {
                return;
            }

            ReleaseMouseCapture();
            var fraction = ActualWidth > 0 ? Math.Max(0.0, Math.Min(1.0, e.GetPosition(this).X / ActualWidth)) : 0.0;
            DragCompleted?.Invoke(this, new DateEventArgs(StartTime + TimeSpan.FromTicks((long)((EndTime - StartTime).Ticks * fraction))));
        }
    }

    /// <summary>
    /// The date a drag on a timeline ended on.
    /// </summary>
    public class DateEventArgs : EventArgs
    {
        public DateEventArgs(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; private set; }
    }
}
