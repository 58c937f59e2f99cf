/*
 * Picks a solid background brush for a RelativeProportion value: opaque green for Minimal, yellow
 * for Medium and red for Big.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Renvenor.Entrapass.Framework.Enums;

namespace Renvenor.Entrapass.Views.Converters
{
    public class RelativeProportionToBackgroundColorConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws NullReferenceException for null and InvalidCastException
            // for a value of another type.
            var relativeProportion = (RelativeProportion) value;
            switch (relativeProportion)
            {
                case RelativeProportion.Minimal:
                    return new SolidColorBrush(Color.FromArgb(255, 22, 157, 8));
                case RelativeProportion.Medium:
                    return new SolidColorBrush(Color.FromArgb(255, 255, 242, 8));
                case RelativeProportion.Big:
                    return new SolidColorBrush(Color.FromArgb(255, 208, 27, 27));
                default:
                    // Any value other than the three handled above, such as an undefined numeric
                    // cast, throws ArgumentOutOfRangeException instead of returning a brush.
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
