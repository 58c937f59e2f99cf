/*
 * Decides whether a reader field is shown for a given reader type string, using the controller
 * model and the list of reader types fixed at construction. KT400, KT1 and KT1W show it only for
 * listed reader types, KT2 always shows it, and other models hide it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.Collections.Generic;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class ReaderTypeAndControllerTypeToVisibilityConverter : TypeConverter
    {
        private readonly string[] readerTypes;
        private readonly KTTypes controllerType;

        public ReaderTypeAndControllerTypeToVisibilityConverter(KTTypes controllerType, string[] readerTypes)
        {
            this.controllerType = controllerType;
            this.readerTypes = readerTypes;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(string))
                {
                    return destinationType == typeof(ENVisibility);
                }
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var readerType = (string)value;

            switch (controllerType)
            {
                case KTTypes.KT400:
                case KTTypes.KT1:
                case KTTypes.KT1W:
                    // The check is an exact, case-sensitive string match against the array
                    // entries.
                    return readerTypes.Contains(readerType) ? ENVisibility.Visible : ENVisibility.Collapsed;
                case KTTypes.KT2:
                    // KT2 ignores the reader type entirely.
                    return ENVisibility.Visible;
                default:
                    // Controller types not named above always collapse the field.
                    return ENVisibility.Collapsed;
            }
        }
    }
}
