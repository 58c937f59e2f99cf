/*
 * Colors a map item by comparing the bound int with the item's Id. A match gives the theme's
 * primary color and anything else gives black. Each instance is tied to the single map item passed
 * to its constructor.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class MapItemToNColorConverter : TypeConverter
    {
        private readonly MapObjectModel mapItem;

        public MapItemToNColorConverter(MapObjectModel mapItem)
        {
            this.mapItem = mapItem;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(int))
                {
                    return destinationType == typeof(NColor);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Equals compares the Id with the boxed value; for example, with an int Id of 7, a
            // value of 7 gives Primary, while 8 or null gives Black.
            var isActive = mapItem.Id.Equals(value);
            return isActive ? ThemeColors.Primary : NColor.Black;
        }
    }
}
