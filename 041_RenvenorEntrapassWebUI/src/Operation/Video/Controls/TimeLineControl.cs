namespace Renvenor.Entrapass.Web.UI.Operation.Video.Controls
{
    using System;
    using Nevron.Nov.Dom;
    using Nevron.Nov.UI;

    /// <summary>
    /// Playback time line: a slider over the period (percent) that tells its position as it moves.
    /// </summary>
    public class TimeLineControl : NSlider
    {
        public static readonly NSchema TimeLineControlSchema = NSchema.Create(typeof(TimeLineControl), NSliderSchema);

        public TimeLineControl()
        {
            ValueChanged += arg => PositionChanged?.Invoke(this, new SimpleTimelinePlaybackEventsArgs(Value));
        }

        public event EventHandler<SimpleTimelinePlaybackEventsArgs> PositionChanged;
    }

    public class SimpleTimelinePlaybackEventsArgs : EventArgs
    {
        public SimpleTimelinePlaybackEventsArgs(double playbackPosition)
        {
            PlaybackPosition = playbackPosition;
        }

        public double PlaybackPosition { get; }
    }
}
