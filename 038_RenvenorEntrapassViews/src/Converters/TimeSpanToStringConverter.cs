/*
 * Formats a TimeSpan as text and parses text back, with the converter parameter giving the format.
 * The special format "hhmm" is handled by hand as total hours then minutes, with an optional colon
 * controlled by IncludeHoursMinutesSeparator. Any other parameter goes to the framework's TimeSpan
 * formatting and exact parsing with the invariant culture. ConvertBack delegates to
 * CreateTimeSpanFromString and returns null when parsing fails.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Renvenor.Entrapass.Views.Converters
{
    public class TimeSpanToStringConverter : IValueConverter
    {
        public bool IncludeHoursMinutesSeparator { get; set; }
        
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameterString = parameter.ToString();
            if (value is TimeSpan)
            {
                var timeSpan = (TimeSpan) value;

                if (parameterString.Equals("hhmm"))
                {
                    // Hours come from the floored TotalHours, so days are folded in: 1 day 2 h 30
                    // min gives "2630", or "26:30" with the separator.
                    return string.Format("{0:00}{1}{2:00}", Math.Floor(timeSpan.TotalHours),
                        IncludeHoursMinutesSeparator ? ":": string.Empty, 
                        timeSpan.Minutes);
                }
                return timeSpan.ToString(parameter.ToString(), CultureInfo.InvariantCulture);
            }
            // Non-TimeSpan values, including null, produce null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return CreateTimeSpanFromString (value, parameter);
        }

        public TimeSpan? CreateTimeSpanFromString (object value, object parameter)
        {
            var parameterString = parameter.ToString();
            var stringValue = (string)value;
            if (IncludeHoursMinutesSeparator && parameterString.Equals("hhmm"))
            {
                stringValue = stringValue.Replace(":", string.Empty);
            }

            // The "hhmm" path accepts only the four-character form; with the separator option on,
            // the colon is removed first so "01:30" is read as "0130".
            if (parameterString.Equals("hhmm") && stringValue.Length == parameterString.Length)
            {
                int hours;
                int minutes;

                if (int.TryParse(stringValue.Substring(0, 2), out hours) &&
                    int.TryParse(stringValue.Substring(2, 2), out minutes))
                {
                    // Hours past 23 become days, so "2630" gives TimeSpan(1, 2, 30, 0), that is
                    // 26:30. The constructor also accepts minutes above 59, so "0175" becomes
                    // 2:15.
                    return new TimeSpan(hours/24, hours%24, minutes, 0);
                }
            }
            else
            {
                // An "hhmm" text of any other length, such as "130", also lands here and is parsed
                // exactly against "hhmm".
                TimeSpan timeSpan;
                if (TimeSpan.TryParseExact(stringValue, parameterString, CultureInfo.InvariantCulture, out timeSpan))
                {
                    return timeSpan;
                }
            }

            return null;
        }
        #endregion
    }
}
