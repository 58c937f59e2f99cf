/*
 * Tells whether a transport button should appear active for the current video state. The parameter
 * names the button, and Convert checks the state against the states that button stands for. Two
 * helpers group the seven rewind speeds and the seven fast-forward speeds. Unknown button names
 * give false, and ConvertBack returns null instead of throwing.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    public class VideoStateToButtonStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = false;
            // Precondition: value must be a boxed VideoState and parameter must be non-null.
            // Otherwise this unboxing cast, or the ToString call below, throws.
            var videoState = (VideoState)value;
            switch (parameter.ToString())
            {
                case "Rewind":
                    if (IsRewinding(videoState))
                        result = true;
                    break;
                case "Reverse":
                    // "Reverse" is active only for continuous rewinding; the stepped speeds belong
                    // to "Rewind".
                    if (videoState == VideoState.ContinuousRewinding)
                        result = true;
                    break;
                case "Pause":
                    // A stopped state also lights the Pause button.
                    if (videoState == VideoState.Paused || videoState == VideoState.Stopped)
                        result = true;
                    break;
                case "Play":
                    // Plain Forwarding counts as play, while the speeded steps belong to
                    // "FastForward"; for example, Fastforwarding_x4 gives false for "Play" and
                    // true for "FastForward".
                    if (videoState == VideoState.Playing || videoState == VideoState.Forwarding)
                        result = true;
                    break;
                case "FastForward":
                    if (IsFastForwarding(videoState))
                        result = true;
                    break;
                default:
                    break;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Matches only the stepped speeds from x2 to x128, not ContinuousRewinding.
        /// </summary>
        private bool IsRewinding(VideoState state)
        {
            return state == VideoState.Rewinding_x2 ||
                state == VideoState.Rewinding_x4 ||
                state == VideoState.Rewinding_x8 ||
                state == VideoState.Rewinding_x16 ||
                state == VideoState.Rewinding_x32 ||
                state == VideoState.Rewinding_x64 ||
                state == VideoState.Rewinding_x128;
        }

        private bool IsFastForwarding(VideoState state)
        {
            return state == VideoState.Fastforwarding_x2 ||
                state == VideoState.Fastforwarding_x4 ||
                state == VideoState.Fastforwarding_x8 ||
                state == VideoState.Fastforwarding_x16 ||
                state == VideoState.Fastforwarding_x32 ||
                state == VideoState.Fastforwarding_x64 ||
                state == VideoState.Fastforwarding_x128;
        }
    }
}
