/*
 * Estimates playback speed from frame positions paired with a reported time value. The first two
 * changes of that time value are stamped with the wall clock, and the frame distance between them
 * over the elapsed wall-clock milliseconds becomes FramePositionPerMillisecond. The rate then
 * stays fixed until ResetTimeScale returns every field to its sentinel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Renvenor.Entrapass.Views.Operation.Video
{
    public class PlaybackTimeScale
    {
        public void ResetTimeScale()
        {
            _previousDateTime = double.MinValue;
            _firstDateTimeJump = double.MinValue;
            _firstFramePosition = double.MinValue;
            _firstActualDateTime = DateTime.MinValue;
            _secondDateTimeJump = double.MinValue;
            _secondFramePosition = double.MinValue;
            _secondActualDateTime = DateTime.MinValue;
            _framePositionPerMillisecond = double.MinValue;
        }

        public void BuildTimeScale(double framePosition, double theDateTime)
        {
            if(_framePositionPerMillisecond == double.MinValue)
            {
                // Only a change in the reported time counts as a jump; the very first sample
                // merely seeds _previousDateTime.
                if(_previousDateTime != theDateTime && _previousDateTime != double.MinValue)
                {
                    // Checked before the first-jump block so that the call recording the first
                    // jump cannot also record the second.
                    if(_secondDateTimeJump == double.MinValue && _firstDateTimeJump != double.MinValue)
                    {
                        _secondDateTimeJump = theDateTime;
                        _secondFramePosition = framePosition;
                        _secondActualDateTime = DateTime.Now;

                        TimeSpan dateTimeElapsed = _secondActualDateTime - _firstActualDateTime;
                        double millisecondsElapsed = dateTimeElapsed.TotalMilliseconds;
                        double framesElapsed = _secondFramePosition - _firstFramePosition;
                        // For example, frames 100 then 400 with 300 ms between the jumps gives
                        // 1.0; zero elapsed milliseconds yields infinity or NaN rather than an
                        // exception.
                        _framePositionPerMillisecond = framesElapsed / millisecondsElapsed;
                    }

                    if(_firstDateTimeJump == double.MinValue)
                    {
                        _firstDateTimeJump = theDateTime;
                        _firstFramePosition = framePosition;
                        _firstActualDateTime = DateTime.Now;
                    }
                }
                _previousDateTime = theDateTime;
            }
        }

        /// <summary>
        /// double.MinValue and DateTime.MinValue mark a field as not yet recorded.
        /// </summary>
        private double _previousDateTime = double.MinValue;
        private double _firstDateTimeJump = double.MinValue;
        private double _firstFramePosition = double.MinValue;
        private DateTime _firstActualDateTime = DateTime.MinValue;
        private double _secondDateTimeJump = double.MinValue;
        private double _secondFramePosition = double.MinValue;
        private DateTime _secondActualDateTime = DateTime.MinValue;
        private double _framePositionPerMillisecond = double.MinValue;

        /// <summary>
        /// Remains double.MinValue until two time jumps have been seen.
        /// </summary>
        public double FramePositionPerMillisecond
        {
            get { return _framePositionPerMillisecond; }
        }
    }
}
