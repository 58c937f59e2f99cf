/*
 * Normalizes hexadecimal text to a fixed minimum width. ConvertTo reads the string as hex and
 * writes it back in uppercase, left-padded with zeros to totalWidth. ConvertFrom only pads with
 * zeros.
 */
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class StringToHexConverter : TypeConverter
    {
        /// <summary>
        /// Minimum number of digits; 0 means no padding, so "00ff" becomes "FF".
        /// </summary>
        private readonly int totalWidth;

        public StringToHexConverter(int totalWidth = 0) {
            this.totalWidth = totalWidth;
        }

        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
        {
            return context != null && typeof(string) == destinationType;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            return context != null && typeof(string) == sourceType;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            if (value is string s && s?.Length > 0)
            {
                // Example with totalWidth 4: "1a" parses to 26 and prints as "001A"; a longer
                // value such as "12345" is never cut. Text that is not hex throws FormatException,
                // and more than eight digits overflow uint.
                return uint.Parse(s, System.Globalization.NumberStyles.HexNumber).ToString(string.Format("X{0}", totalWidth));
            }

            // Null or empty input becomes all zeros, for example "0000" for a width of 4.
            return string.Empty.PadLeft(totalWidth, '0');
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var encodedValue = value as string;
            // The value must be a string; for example, "1A" with width 4 lacks 2 characters and
            // becomes "001A", while longer strings are left as they are.
            var numberOfMissingChars = totalWidth - encodedValue.Length;
            if (numberOfMissingChars > 0)
            {
                encodedValue = encodedValue.PadLeft(numberOfMissingChars + encodedValue.Length, '0');
            }

            return encodedValue;
        }
    }
}
