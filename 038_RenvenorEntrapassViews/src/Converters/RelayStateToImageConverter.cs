/*
 * Maps a relay state string to a 64-pixel relay icon from the Themes assembly, building a new
 * BitmapImage on each call. A null value, a non-string value or an unknown state shows the
 * disconnect icon. The states that carry the "ACTIVATEALARM" prefix are caught before the
 * exact-match switch.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Renvenor.Entrapass.Views.Converters
{
    public class RelayStateToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is string)
            {
                // This substring test runs before the switch and catches any state that contains
                // "ACTIVATEALARM" anywhere, such as "ACTIVATEALARMSYSTEMBELL". Those states are
                // not in the switch, so without this check they would fall through to the
                // disconnect icon. For example, "activateAlarmSystemArm" is upper-cased, matches
                // here, and shows the alarm icon.
                if (((string)value).ToUpper().Contains("ACTIVATEALARM"))
                    return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/64/Relay_ActivateAlarm.png", UriKind.RelativeOrAbsolute));
                switch (((string)value).ToUpper())
                {
                    case "DEACTIVATE":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/64/Relay_Deactivate.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEOPERATOR":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/64/Relay_ActivateOperator.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATESCHEDULE":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/64/Relay_ActivateSchedule.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEINPUT":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/64/Relay_ActivateInput.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEEVENT":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/64/Relay_ActivateEvent.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEAREAOPEN":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/64/Relay_ActivateAreaOpen.png", UriKind.RelativeOrAbsolute));
                    case "ACTIVATEAREAFULL":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/64/Relay_ActivateAreaFull.png", UriKind.RelativeOrAbsolute));
                }
            }
            // Reached for null, for a non-string value, and for an upper-cased state matching
            // neither the substring test nor any case.
            return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/States/64/Relay_Disconnect.png", UriKind.RelativeOrAbsolute));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way only.
            throw new NotImplementedException();
        }
    }
}
