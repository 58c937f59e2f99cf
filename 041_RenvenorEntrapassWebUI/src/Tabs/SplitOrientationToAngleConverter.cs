/*
 * Turns a horizontal or vertical ENHVDirection into a rotation NAngle for the split orientation.
 * Conversion is offered only when the described property is ENHVDirection or its nullable form and
 * the target is NAngle. Left-to-right and right-to-left map to 0 degrees, top-to-bottom and
 * bottom-to-top map to 90, and null maps to 0.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov;
using Nevron.Nov.Layout;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
    public class SplitOrientationToAngleConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Without a context the property type is unknown, so conversion is refused.
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(ENHVDirection) ||
                    context.PropertyDescriptor?.PropertyType == typeof(ENHVDirection?))
                {
                    return destinationType == typeof(NAngle);
                }
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A boxed ENHVDirection unboxes into the nullable here. A value of any other type
            // makes this cast throw.
            var checkedValue = (ENHVDirection?)value;
            if (checkedValue == null)
            {
                return new NAngle(0);
            }

            switch (checkedValue)
            {
                case ENHVDirection.LeftToRight:
                case ENHVDirection.RightToLeft:
                    return new NAngle(0);
                case ENHVDirection.TopToBottom:
                case ENHVDirection.BottomToTop:
                    return new NAngle(90);
            }

            // Reached only for a value outside the four named directions.
            throw new InvalidEnumArgumentException();
        }
    }
}
