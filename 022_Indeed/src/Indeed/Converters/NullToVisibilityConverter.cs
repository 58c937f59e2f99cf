using System;
using System.Windows;
using System.Windows.Data;

namespace Indeed.Converters
{
    public class NullToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Defaults to hiding the target when the bound value is null.
        /// </summary>
        private Visibility nullVisibility = Visibility.Collapsed;

        /// <summary>
        /// The visibility of the target property when the value is null.
        /// </summary>
        public Visibility NullVisibility
        {
            get { return nullVisibility; }
            set { nullVisibility = value; }
        }

        /// <summary>
        /// The visibility of the target property when the value is not null.
        /// </summary>
        public Visibility NotNullVisibility
        {
            // Always the opposite of NullVisibility, so it can't be set on its own.
            get { return VisibilityExtensions.Inverse(NullVisibility); }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only null counts; empty strings or zero are treated as not null.
            return (value == null) ? NullVisibility : NotNullVisibility;
        }

        /// <summary>
        /// Always throws a NotImplementedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
