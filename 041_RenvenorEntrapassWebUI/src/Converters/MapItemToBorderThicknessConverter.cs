/*
 * Supplies border margins for a map item shape bound to an int property. Every conversion
 * currently yields a uniform margin of 3.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class MapItemToBorderThicknessConverter : TypeConverter
    {
        /// <summary>
        /// The item this instance was built for; each converter instance serves one map item.
        /// </summary>
        private readonly MapObjectModel mapItem;

        public MapItemToBorderThicknessConverter(MapObjectModel mapItem)
        {
            this.mapItem = mapItem;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(int))
                {
                    return destinationType == typeof(NMargins);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var isActive = mapItem.Id.Equals(value);
            // The margin is 3 on every side whatever the bound value is.
            return new NMargins(3);
        }
    }
}
