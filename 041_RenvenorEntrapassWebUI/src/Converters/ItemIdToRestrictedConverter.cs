/*
 * Turns an item id into a restricted flag: true only when the value's text parses as the integer
 * -1. Null, other numbers and text that is not a number all give false.
 */
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class ItemIdToRestrictedConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            if (context != null)
            {
                if((context.PropertyDescriptor?.PropertyType == typeof(int) || context.PropertyDescriptor?.PropertyType == typeof(int?) || context.PropertyDescriptor?.PropertyType == typeof(string)))
                {
                    return destinationType == typeof(bool);
                }
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            if (value == null)
            {
                return false;
            }

            // ToString lets int, int? and string values share one path; for example "-1" gives
            // true, "5" gives false and "abc" gives false.
            if (int.TryParse(value.ToString(), out int id))
            {
                if (id == -1)
                {
                    return true;
                }

                return false;
            }

            return false;
        }
    }
}
