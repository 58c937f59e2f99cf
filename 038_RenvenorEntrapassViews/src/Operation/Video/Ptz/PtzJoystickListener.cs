/*
 * Converts joystick positions into pan and tilt commands for a PTZ camera. Each axis is split into
 * seven equal buckets, and each bucket maps to a direction and speed pair. A command is raised
 * only when an axis moves into a different bucket, and bucket 3 is the centre stop. The current
 * bucket per axis is shared between coordinate updates and release, which returns both axes to the
 * centre.
 */
using System;
using Renvenor.Entrapass.Framework.Interfaces.Controls;
using Renvenor.Entrapass.Business.Video.Ptz;

namespace Renvenor.Entrapass.Views.Operation.Video.Ptz
{
    public class PtzJoystickListener : IJoystickListener
    {
        /// <summary>
        /// Raised with a direction and speed only when an axis changes bucket. Nothing is sent if
        /// no handler is attached.
        /// </summary>
        public event Action<PtzMoveCommandType, PtzSpeedType> OnPtzEvent;

        /// <summary>
        /// Index 0 is the left edge. Indexes 0-2 move left with falling speed, 3 stops the pan, and
        /// 4-6 move right with rising speed.
        /// </summary>
        private static readonly Tuple<PtzMoveCommandType, PtzSpeedType>[] _joystickBucketsX = 
            new Tuple<PtzMoveCommandType, PtzSpeedType>[]
                        {
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.LEFT, PtzSpeedType.HIGH),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.LEFT, PtzSpeedType.LOW),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.LEFT, PtzSpeedType.STOP),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.STOP_PAN, PtzSpeedType.STOP),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.RIGHT, PtzSpeedType.STOP),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.RIGHT, PtzSpeedType.LOW),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.RIGHT, PtzSpeedType.HIGH)
                        };

        /// <summary>
        /// Same layout as the X table, with the smallest y mapping to UP HIGH and the largest y to
        /// DOWN HIGH.
        /// </summary>
        private static readonly Tuple<PtzMoveCommandType, PtzSpeedType>[] _joystickBucketsY = 
            new Tuple<PtzMoveCommandType, PtzSpeedType>[]
                        {
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.UP, PtzSpeedType.HIGH),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.UP, PtzSpeedType.LOW),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.UP, PtzSpeedType.STOP),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.STOP_TILT, PtzSpeedType.STOP),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.DOWN, PtzSpeedType.STOP),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.DOWN, PtzSpeedType.LOW),
                            new Tuple<PtzMoveCommandType, PtzSpeedType>(PtzMoveCommandType.DOWN, PtzSpeedType.HIGH)
                        };        
        
        /// <summary>
        /// Both axes start at the centre bucket, so a first report at the centre raises nothing.
        /// </summary>
        private int _currentJoystickBucketX = 3;
        private int _currentJoystickBucketY = 3;

        public void OnJoystickCoordinates(double x, double y, double joystickWidth, double joystickHeight)
        {
            // With a zero-sized joystick, both axes fall back to the centre bucket.
            int newBucketX = 3, newBucketY = 3;

            if (joystickWidth != 0 && joystickHeight != 0)
            {
                // For example, width 140 and x 25 gives 25*7/140 = 1.25, truncated to bucket 1,
                // LEFT LOW. A small negative x also truncates toward zero.
                newBucketX = (int)(x * 7 / joystickWidth);
                newBucketY = (int)(y * 7 / joystickHeight);

                // An x equal to the width yields 7 and is clamped to 6. Positions outside the
                // control clamp to the edge buckets.
                if (newBucketX > 6) newBucketX = 6;
                if (newBucketX < 0) newBucketX = 0;


                if (newBucketY > 6) newBucketY = 6;
                if (newBucketY < 0) newBucketY = 0;
            }
            
            // The stored index is updated only after the call, because UpdateJoystick compares the
            // old index with the new one.
            UpdateJoystick(_currentJoystickBucketX, newBucketX, _joystickBucketsX);
            _currentJoystickBucketX = newBucketX;

            UpdateJoystick(_currentJoystickBucketY, newBucketY, _joystickBucketsY);
            _currentJoystickBucketY = newBucketY;
        }

        public void UpdateJoystick(int currentBucketIndex, int newBucketIndex, Tuple<PtzMoveCommandType, PtzSpeedType>[] buckets)
        {
            // When the bucket is unchanged, nothing is sent, so movement within a bucket does not
            // repeat the command.
            if (newBucketIndex == currentBucketIndex) return;

            var newBucket = buckets[newBucketIndex];

            if (OnPtzEvent != null)
                OnPtzEvent(newBucket.Item1, newBucket.Item2);
        }

        /// <summary>
        /// Sends the centre stop for each axis that was off centre, then resets both axes so the
        /// next move is detected as a change.
        /// </summary>
        public void OnJoystickReleased()
        {
            UpdateJoystick(_currentJoystickBucketX, 3, _joystickBucketsX);
            UpdateJoystick(_currentJoystickBucketY, 3, _joystickBucketsY);

            _currentJoystickBucketX = 3;
            _currentJoystickBucketY = 3;
        }
    }
}
