/*
 * Maps a relay's last-state string to a 32-pixel state icon from the themes assembly's
 * Relay/States/32 folder. A substring test for ACTIVATEALARM runs first and wins over the
 * exact-match switch, which then covers deactivation and the activation sources. Null, non-string
 * and unmatched values get the disconnected-relay icon. Each call builds a new BitmapImage, and
 * ConvertBack throws, so the binding must be one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Renvenor.Entrapass.Views.Converters
{
    public class RelayStateToMediumImageConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Because the alarm check uses Contains, any string holding ACTIVATEALARM anywhere, such
        /// as "ACTIVATEALARM_2" or "activatealarm", selects the alarm icon before the switch is
        /// reached.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Detect relay last state
            
            if (value != null && value is string)
            {
                // Activate Alarm
                if (((string)value).ToUpper().Contains("ACTIVATEALARM"))
                    return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/32/Relay_ActivateAlarm_32.png", UriKind.RelativeOrAbsolute));

                // The switch compares the whole upper-cased string, so "ActivateInput" matches but
                // "ACTIVATEINPUT " with a trailing space does not.
                switch (((string)value).ToUpper())
                {
                    case "DEACTIVATE":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/32/Relay_Deactivate_32.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEOPERATOR":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/32/Relay_ActivateOperator_32.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATESCHEDULE":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/32/Relay_ActivateSchedule_32.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEINPUT":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/32/Relay_ActivateInput_32.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEEVENT":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/32/Relay_ActivateEvent_32.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEAREAOPEN":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/32/Relay_ActivateAreaOpen_32.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEAREAFULL":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/32/Relay_ActivateAreaFull_32.png", UriKind.RelativeOrAbsolute));
                }
            }
            // Fallback for null, for non-string values and for any string that matched neither the
            // alarm test nor a case.
            return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/32/Relay_Disconnect_32.png", UriKind.RelativeOrAbsolute));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
