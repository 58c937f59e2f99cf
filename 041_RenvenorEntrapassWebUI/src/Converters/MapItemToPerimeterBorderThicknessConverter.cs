/*
 * Gives a perimeter border thickness as a double for a map item bound to an int property. Every
 * conversion currently yields 3.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class MapItemToPerimeterBorderThicknessConverter : TypeConverter
    {
        private readonly MapObjectModel mapItem;

        public MapItemToPerimeterBorderThicknessConverter(MapObjectModel mapItem)
        {
            this.mapItem = mapItem;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(int))
                {
                    return destinationType == typeof(double);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var isActive = mapItem.Id.Equals(value);
            // Returned as a double literal to match the double destination that CanConvertTo
            // accepts.
            return 3d;
        }
    }
}
