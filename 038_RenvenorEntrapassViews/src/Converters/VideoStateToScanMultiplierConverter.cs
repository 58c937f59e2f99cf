/*
 * Produces a speed label such as "x8" for a stepped fast-forward or rewind state, for display as
 * text. Two settable flags choose which direction gets a label, so an instance can label only
 * fast-forward, only rewind, or both. Every other state, a null value, and a target type other
 * than string or object give an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    public class VideoStateToScanMultiplierConverter : IValueConverter
    {
        /// <summary>
        /// Both flags default to false, so an instance with neither set returns "" for every state.
        /// </summary>
        public bool OnFastForward { get; set; }
        public bool OnRewind { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only string or object targets get a label; any other target type gets "", as null
            // does.
            if (value == null ||
                (targetType != typeof (string) && targetType != typeof (object)))
                return "";

            // A non-null value that is not a VideoState makes this cast throw. For example,
            // Rewinding_x16 gives "x16" when OnRewind is true and "" when it is false.
            switch ((VideoState)value)
            {
                case VideoState.Fastforwarding_x2:
                    return OnFastForward ? "x2" : "";
                case VideoState.Fastforwarding_x4:
                    return OnFastForward ? "x4" : "";
                case VideoState.Fastforwarding_x8:
                    return OnFastForward ? "x8" : "";
                case VideoState.Fastforwarding_x16:
                    return OnFastForward ? "x16" : "";
                case VideoState.Fastforwarding_x32:
                    return OnFastForward ? "x32" : "";
                case VideoState.Fastforwarding_x64:
                    return OnFastForward ? "x64" : "";
                case VideoState.Fastforwarding_x128:
                    return OnFastForward ? "x128" : "";
                case VideoState.Rewinding_x2:
                    return OnRewind ? "x2" : "";
                case VideoState.Rewinding_x4:
                    return OnRewind ? "x4" : "";
                case VideoState.Rewinding_x8:
                    return OnRewind ? "x8" : "";
                case VideoState.Rewinding_x16:
                    return OnRewind ? "x16" : "";
                case VideoState.Rewinding_x32:
                    return OnRewind ? "x32" : "";
                case VideoState.Rewinding_x64:
                    return OnRewind ? "x64" : "";
                case VideoState.Rewinding_x128:
                    return OnRewind ? "x128" : "";
            }

            // Reached by states without a speed step, such as playing or paused.
            return "";
        }

        /// <summary>
        /// One-way converter; a label cannot be turned back into a state.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
