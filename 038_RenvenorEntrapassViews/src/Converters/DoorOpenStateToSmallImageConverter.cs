/*
 * Turns a door's last-state string into a 16-pixel state icon for WPF bindings. Convert
 * upper-cases the string and matches it against fixed state names, each with a plain and an
 * _EXTERNAL variant that points at a wireless-door icon in the themes assembly's Doors/States/16
 * folder. A null, non-string or unknown value falls through to the disconnected-door icon, so the
 * binding always receives an image. Each call builds a new BitmapImage, and nothing is cached
 * between calls. ConvertBack throws, so the converter works only for one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Renvenor.Entrapass.Views.Converters
{
    public class DoorOpenStateToSmallImageConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Matching ignores case because the value is upper-cased first, so "open" and "Open" both
        /// pick the open icon; the result is a BitmapImage whatever the target type or parameter.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Detect door last state
            if (value != null && value is string)
            {
                switch (((string)value).ToUpper())
                {
                    case "CLOSE":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_close16.png", UriKind.RelativeOrAbsolute));
                    case "CLOSE_EXTERNAL":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_wireless_close16 .png", UriKind.RelativeOrAbsolute));
                    case "FORCED":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_open_too_long16.png", UriKind.RelativeOrAbsolute));
                    case "FORCED_EXTERNAL":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_wireless_force_open16.png", UriKind.RelativeOrAbsolute));
                    case "OPENTOOLONG":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_open_too_long16.png", UriKind.RelativeOrAbsolute));
                    case "OPENTOOLONG_EXTERNAL":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_wireless_open_too_long16.png", UriKind.RelativeOrAbsolute));
                    case "PREALARMOPENTOOLONG":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_pre_alarm_open_too_long16.png", UriKind.RelativeOrAbsolute));
                    case "PREALARMOPENTOOLONG_EXTERNAL":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_wireless_pre_alarm_open_too_long16.png", UriKind.RelativeOrAbsolute));
                    case "STILLOPEN":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_still_open16.png", UriKind.RelativeOrAbsolute));
                    case "STILLOPEN_EXTERNAL":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_wireless_still_open16.png", UriKind.RelativeOrAbsolute));
                    case "OPEN":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_open16.png", UriKind.RelativeOrAbsolute));
                    case "OPEN_EXTERNAL":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_wireless_open16.png", UriKind.RelativeOrAbsolute));
                    // A bare "_EXTERNAL", with no state before the suffix, selects the wireless
                    // disconnect icon rather than the wired one returned below.
                    case "_EXTERNAL":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_wireless_disconnect16.png", UriKind.RelativeOrAbsolute));
                }
            }
            // Reached for null, for non-string values and for any string that matched no case, for
            // example "UNKNOWN" or "OPEN_WIRED".
            return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/States/16/door_disconnect16.png", UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// Images cannot be mapped back to states, so any two-way binding fails here with
        /// NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
