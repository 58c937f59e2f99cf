using System;
using System.Windows.Data;
using System.Globalization;

namespace Renvenor.Entrapass.Views.Converters
{
    /// <summary>
    /// Converts converter between an int and int.ToString();
    /// </summary>
    public class StringToIntegerConverter : IValueConverter
    {

        #region Methods

        /// <summary>
        /// Throws on null, empty or non-numeric text and on values outside the Int32 range; parsing
        /// uses the current culture.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var intValueString = (string)value;
            //Returns string Convert into int
            return int.Parse(intValueString);
        }

        
        /// <summary>
        /// Writes with the invariant culture, so 1234 becomes "1234" with no group separator.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //Returns int Convert into string
            return ((Int32)value).ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
