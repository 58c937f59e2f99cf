/*
 * Shows or hides a bound element by comparing a bound integer with Value: a match gives the
 * Visibility property, and any other number gives its inverse.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Indeed.Converters
{
    public class IntToVisibilityConverter : IValueConverter 
    {
        private int _value;
        private Visibility _visibility;

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public Visibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value is unboxed to int, so it must be a boxed int. Example: with Value 0
            // and Visibility Visible, 0 gives Visible and 3 gives Collapsed.
            return  ((int)value == Value) ? Visibility : Visibility.Inverse();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
