/*
 * Decides whether a reader field is shown for a given reader type string. The answer depends on
 * the controller model fixed at construction and, for two models, on the selected reader protocol.
 * The protocol selection is compared with positions in the protocol dictionary to exclude the two
 * Wiegand 40 protocols.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.UI;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.Collections.Generic;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class ReaderCommunicationTypeVisibilityConverter : TypeConverter
    {
        /// <summary>
        /// Reader type names for which the field may be shown.
        /// </summary>
        private readonly string[] readerTypes;
        private readonly KTTypes controllerType;
        /// <summary>
        /// A combo box index one higher than the matching position in readerProtocol, which is why
        /// ConvertTo subtracts one before comparing.
        /// </summary>
        private readonly int selectedReaderProtocolIndex;
        private readonly IOrderedDictionary<InputReaderCommunicationProtocolType, string> readerProtocol;

        public ReaderCommunicationTypeVisibilityConverter(KTTypes controllerType, string[] readerTypes, int selectedReaderProtocolIndex,IOrderedDictionary<InputReaderCommunicationProtocolType,string> readerProtocol)
        {
            this.controllerType = controllerType;
            this.selectedReaderProtocolIndex = selectedReaderProtocolIndex;
            this.readerProtocol = readerProtocol;
            this.readerTypes    = readerTypes;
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
                    // KT400 shows the field exactly when the reader type is listed.
                    return readerTypes.Contains(readerType) ? ENVisibility.Visible : ENVisibility.Collapsed;
                case KTTypes.KT1:
                case KTTypes.KT1W:
                    // KT1 and KT1W also need the selected protocol to be neither Wiegand40 nor
                    // Wiegand40_HID; for example, if Wiegand40 sits at position 2 and the selected
                    // index is 3, then 3 - 1 = 2 and the field collapses.
                    if (readerTypes.Contains(readerType) && (selectedReaderProtocolIndex - 1) != readerProtocol.IndexOf(InputReaderCommunicationProtocolType.Wiegand40) && (selectedReaderProtocolIndex-1)!= readerProtocol.IndexOf(InputReaderCommunicationProtocolType.Wiegand40_HID))
                        return ENVisibility.Visible;
                    else
                        return ENVisibility.Collapsed;
                case KTTypes.KT2:
                    // KT2 shows the field for every reader type.
                    return ENVisibility.Visible;
                default:
                    // Any other controller type hides the field.
                    return ENVisibility.Collapsed;
            }
        }
    }
}
