/*
 * Picks the text brush for a RelativeProportion value: white for Minimal and Big and black for
 * Medium. These match the green, yellow and red backgrounds of the companion background converter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Renvenor.Entrapass.Framework.Enums;

namespace Renvenor.Entrapass.Views.Converters
{
    public class RelativeProportionToForegroundColorConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same unboxing cast as the background converter, so null or a value of another type
            // throws before the switch.
            var relativeProportion = (RelativeProportion) value;
            switch (relativeProportion)
            {
                case RelativeProportion.Minimal:
                    return new SolidColorBrush(Colors.White);
                case RelativeProportion.Medium:
                    return new SolidColorBrush(Colors.Black);
                case RelativeProportion.Big:
                    return new SolidColorBrush(Colors.White);
                default:
                    // Unhandled values throw rather than fall back to a default colour.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
