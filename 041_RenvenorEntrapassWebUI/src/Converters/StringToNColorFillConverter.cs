/*
 * Turns a string holding an integer color value into a solid color fill by parsing the text with
 * ToInt32 and building the color through ColorHelper.
 */
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web.UI.Helpers;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class StringToNColorFillConverter : TypeConverter
    {
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(string))
                {
                    return destinationType == typeof(NFill);
                }
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            // The value must be a string, since the cast and the ToInt32 call come before any
            // color is built.
            return new NColorFill(ColorHelper.GetNColorFromInt((((string)value).ToInt32())));
        }
    }
}
