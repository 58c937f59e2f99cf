/*
 * Shows a playback speed as a multiplier label such as "X2" or "X0.5", and returns an empty string
 * for zero. The sign is dropped, so reverse speeds look the same as forward ones.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters.Video
{
    public class DoubleToSpeedTextConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return context != null && destinationType == typeof(string) && context.PropertyDescriptor.PropertyType == typeof(double);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The speed is read as a double, so fractional speeds such as 0.5 are kept.
            var doubleValue = Convert.ToDouble(value, culture);
            if (doubleValue == 0)
            {
                return string.Empty;
            }

            // Example: -4 becomes "X4". string.Format uses the current culture here, so 1.5 can be
            // written with a comma.
            return string.Format("X{0}", Math.Abs(doubleValue));
        }
    }
}
