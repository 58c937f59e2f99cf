/*
 * Maps an elevator's last-state string to a 16-pixel state icon from the themes assembly's
 * Elevators/States/16 folder. The string is upper-cased and matched against six state names.
 * Unlike the door converter there are no _EXTERNAL variants, so "OPEN_EXTERNAL" gets the
 * disconnected icon. Null, non-string and unmatched values all return the disconnected-elevator
 * image, and a new BitmapImage is built on every call. Conversion is one-way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;


namespace Renvenor.Entrapass.Views.Converters
{
    public class ElevatorOpenStateToSmallImageConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Detect elevator last state
            if (value != null && value is string)
            {
                // Case is ignored through ToUpper, so "StillOpen" matches STILLOPEN.
                switch (((string)value).ToUpper())
                {
                    case "CLOSE":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/16/elevator_close16.png", UriKind.RelativeOrAbsolute));
                    case "FORCED":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/16/elevator_force_open16.png", UriKind.RelativeOrAbsolute));
                    case "OPENTOOLONG":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/16/elevator_force_open16.png", UriKind.RelativeOrAbsolute));
                    case "PREALARMOPENTOOLONG":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/16/elevator_pre_alarm_open_too_long16.png", UriKind.RelativeOrAbsolute));
                    case "STILLOPEN":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/16/elevator_still_open16.png", UriKind.RelativeOrAbsolute));
                    case "OPEN":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/16/elevator_open16.png", UriKind.RelativeOrAbsolute));
                }
            }
            // Fallback for null, non-string or unrecognised states, so a binding never receives
            // null from this converter.
            return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/16/elevator_disconnect.png", UriKind.RelativeOrAbsolute));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws so that a two-way binding cannot write an image back as a state.
            throw new NotSupportedException();
        }

        #endregion
    }
}
