/*
 * Gives the 16-pixel version of the relay state icons. It uses the same state set and the same
 * order of checks as RelayStateToImageConverter, but reads from the States/16 folder and uses file
 * names ending in "_16". Each call returns a new BitmapImage. A state that is not recognized maps
 * to the small disconnect icon.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Renvenor.Entrapass.Views.Converters
{
    public class RelayStateToSmallImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is string)
            {
                // The case-insensitive "ACTIVATEALARM" substring check comes first, so every
                // alarm-system relay state, for example "ActivateAlarmSystemExitDelay", gets the
                // single small alarm icon before the exact-match switch is tried.
                if (((string)value).ToUpper().Contains("ACTIVATEALARM"))
                    return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/16/Relay_ActivateAlarm_16.png", UriKind.RelativeOrAbsolute));
                switch (((string)value).ToUpper())
                {
                    case "DEACTIVATE":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/16/Relay_Deactivate_16.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEOPERATOR":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/16/Relay_ActivateOperator_16.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATESCHEDULE":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/16/Relay_ActivateSchedule_16.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEINPUT":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/16/Relay_ActivateInput_16.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEEVENT":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/16/Relay_ActivateEvent_16.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEAREAOPEN":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/16/Relay_ActivateAreaOpen_16.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEAREAFULL":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/16/Relay_ActivateAreaFull_16.png", UriKind.RelativeOrAbsolute));
                }
            }
            // Fallback for null, for a non-string value and for unknown states. Because of this
            // fallback the method never returns null, so the image source always receives a
            // bitmap.
            return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/16/Relay_Disconnect_16.png", UriKind.RelativeOrAbsolute));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way only.
            throw new NotImplementedException();
        }
    }
}
