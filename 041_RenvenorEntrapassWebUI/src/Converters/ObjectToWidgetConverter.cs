/*
 * Turns any value into a widget for an NWidget target. Null stays null, and an existing widget is
 * reused or copied depending on whether it already has a parent. Any other object is wrapped
 * through NWidget.FromObject.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class ObjectToWidgetConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return context != null && destinationType == typeof(NWidget);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value == null)
            {
                return null;
            }

            if(value is NWidget widget)
            {
                // A widget that already has a parent is copied, so the original stays where it is;
                // a widget without a parent is handed over unchanged.
                if(widget.ParentNode != null)
                {
                    return widget.DeepClone();
                }
                else
                {
                    return widget;
                }
            }

            return NWidget.FromObject(value);
        }
    }
}
