/*
 * One-way converter that shows the bound value's string form in lowercase, using the current
 * culture's casing rules; ConvertBack throws, so two-way bindings cannot use it.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Indeed.Converters
{
    public class LowerCaseConverter : IValueConverter 
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString().ToLower();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
