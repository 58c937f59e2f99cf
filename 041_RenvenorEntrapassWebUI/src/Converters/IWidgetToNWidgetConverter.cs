/*
 * Lets a property typed as IWidget, or as any type implementing it, feed an NWidget target by
 * taking the widget that the object exposes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class IWidgetToNWidgetConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                // A missing property descriptor gives a null type, and IsAssignableFrom(null)
                // returns false, so the method reports no conversion.
                if(typeof(IWidget).IsAssignableFrom(context.PropertyDescriptor?.PropertyType))
                {
                    return destinationType == typeof(NWidget);
                }
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            // A null value gives null; a non-null value gives the widget of its IWidget.
            return ((IWidget) value)?.GetWidget();
        }
    }
}
