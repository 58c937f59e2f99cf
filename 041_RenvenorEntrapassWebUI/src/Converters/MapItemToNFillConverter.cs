/*
 * Wraps the color chosen by the base converter in a solid color fill, so a fill can follow the
 * same Id match as a color.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class MapItemToNFillConverter : MapItemToNColorConverter
    {
        public MapItemToNFillConverter(MapObjectModel mapItem) : base(mapItem)
        {
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(int))
                {
                    return destinationType == typeof(NFill);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The base ConvertTo ignores destinationType and returns an NColor, so passing the
            // NFill type through still yields a color for the cast.
            return new NColorFill((NColor)base.ConvertTo(context, culture, value, destinationType));
        }
    }
}
