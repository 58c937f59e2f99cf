/*
 * Renders a boolean, or a "0"/"1" string, as localized No/Yes text. Invert can swap the two
 * answers. The language is read from the current operator's LanguageCode on every call.
 */
using System;
using System.Windows.Data;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.Views.Converters
{
    public class YesNoConverter : IValueConverter
    {
        public bool Invert { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A bool is turned into "1" or "0". Any other value is cast to string, so null passes
            // through and yields an empty result, while a value that is neither bool nor string
            // makes the cast throw.
            string v = string.Empty;
            if (value is bool)
            {
                v = (bool)value ? "1" : "0";
            }
            else
                v = (string)value;

            // Only the exact strings "0" and "1" produce text. For example, true with Invert set
            // becomes "1" and returns the No resource.
            if (v == "0")
            {
                if (!Invert)
                {
                    return ResourceExtensions.GetResource("YesNoConverter", "No", "Value", RenvenorContext.Instance.Operator.LanguageCode);
                }
                else
                {
                    return ResourceExtensions.GetResource("YesNoConverter", "Yes", "Value", RenvenorContext.Instance.Operator.LanguageCode);
                }
            }
            else if (v == "1")
            {
                if (Invert)
                {
                    return ResourceExtensions.GetResource("YesNoConverter", "No", "Value", RenvenorContext.Instance.Operator.LanguageCode);
                }
                else
                {
                    return ResourceExtensions.GetResource("YesNoConverter", "Yes", "Value", RenvenorContext.Instance.Operator.LanguageCode);
                }
            }
            else
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The conversion is one-way only.
            throw new NotImplementedException();
        }
    }
}
