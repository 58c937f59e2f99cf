/*
 * Maps an elevator's open state, given as text, to a 64-pixel state icon from the
 * Renvenor.Entrapass.Views.Themes assembly. Every call returns a newly built BitmapImage. An input
 * that is not recognized gets the disconnect icon rather than null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Renvenor.Entrapass.Views.Converters
{
    public class ElevatorOpenStateToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is string)
            {
                // The comparison ignores case because the value is upper-cased first. For example,
                // "OpenTooLong" becomes "OPENTOOLONG" and selects the open-too-long icon.
                switch (((string)value).ToUpper())
                {
                    case "CLOSE":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/64/elevator_close.png", UriKind.RelativeOrAbsolute));
                    case "FORCED":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/64/elevator_force_open.png", UriKind.RelativeOrAbsolute));
                    case "OPENTOOLONG":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/64/elevator_open_too_long.png", UriKind.RelativeOrAbsolute));
                    case "PREALARMOPENTOOLONG":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/64/elevator_pre_alarm_open_too_long.png", UriKind.RelativeOrAbsolute));
                    case "STILLOPEN":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/64/elevator_still_open.png", UriKind.RelativeOrAbsolute));
                    case "OPEN":
                        return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/64/elevator_open.png", UriKind.RelativeOrAbsolute));
                }
            }
            // Null, a non-string value and any state not listed above all end here and show the
            // disconnect icon.
            return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Elevators/States/64/elevator_disconnect.png", UriKind.RelativeOrAbsolute));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way only.
            throw new NotImplementedException();
        }
    }
}
