/*
 * Estimates how many frame-position units pass per real millisecond. It timestamps, with the wall
 * clock, the first two calls in which the date value changes. The rate is the frame-position
 * difference between those two calls divided by the elapsed wall-clock milliseconds. Once the rate
 * is set, further calls do nothing until ResetTimeScale clears every field back to its sentinel.
 * double.MinValue and DateTime.MinValue mark fields that are not yet recorded.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    public class PlaybackTimeScale
    {
        /// <summary>
        /// Returns double.MinValue until BuildTimeScale has seen two date changes.
        /// </summary>
        public double FramePositionPerMillisecond { get { return _framePositionPerMillisecond; } }

        private double _previousDateTime = double.MinValue;
        private double _firstDateTimeJump = double.MinValue;
        private double _firstFramePosition = double.MinValue;
        private DateTime _firstActualDateTime = DateTime.MinValue;
        private double _secondDateTimeJump = double.MinValue;
        private double _secondFramePosition = double.MinValue;
        private DateTime _secondActualDateTime = DateTime.MinValue;
        private double _framePositionPerMillisecond = double.MinValue;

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
            // We only need FramePositionPerMillisecond once
            // Verify if we still compute it
            if (_framePositionPerMillisecond == double.MinValue)
            {
                // The first call only records the previous date. A change is counted only when the
                // date differs from the previous call's date.
                if (_previousDateTime != theDateTime && _previousDateTime != double.MinValue)
                {
                    // This check runs before the first-jump block, so the call that records the
                    // first jump cannot also record the second; a second, later change is
                    // required. Example: a first jump at position 1000 and a second at position
                    // 3000, 500 ms later, give 2000 / 500 = 4 units per ms. If both jumps land in
                    // the same DateTime.Now tick, the divisor is 0 and the result is infinity or
                    // NaN.
                    if (_secondDateTimeJump == double.MinValue && _firstDateTimeJump != double.MinValue)
                    {
                        _secondDateTimeJump = theDateTime;
                        _secondFramePosition = framePosition;
                        _secondActualDateTime = DateTime.Now;
                        TimeSpan _actualTimeDiff = _secondActualDateTime - _firstActualDateTime;
                        double _eventTimeDiff = _secondFramePosition - _firstFramePosition;
                        _framePositionPerMillisecond = _eventTimeDiff / _actualTimeDiff.TotalMilliseconds;
                    }

                    if (_firstDateTimeJump == double.MinValue)
                    {
                        _firstDateTimeJump = theDateTime;
                        _firstFramePosition = framePosition;
                        _firstActualDateTime = DateTime.Now;
                    }
                }

                // This updates on every call while the rate is unknown, so the date in each call
                // is compared with the call just before it.
                _previousDateTime = theDateTime;
            }
        }
    }
}
