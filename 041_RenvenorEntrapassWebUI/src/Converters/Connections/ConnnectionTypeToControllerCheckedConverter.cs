/*
 * Decides, as a bool, whether a controller type is the checked choice for a connection type, using
 * the controller type fixed at construction. CanConvertTo allows only a ConnectionType or nullable
 * ConnectionType property converted to bool. The isFirstController callback is run on every
 * ConvertTo call, so the result follows the state at conversion time.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;

namespace Renvenor.Entrapass.Web.UI.Converters.Connections
{
    public class ConnnectionTypeToControllerCheckedConverter : TypeConverter
    {
        private readonly Func<bool> isFirstController;
        private readonly KTTypes controllerType;

        public ConnnectionTypeToControllerCheckedConverter(Func<bool> isFirstController, KTTypes controllerType)
        {
            this.isFirstController = isFirstController;
            this.controllerType = controllerType;
        }

        public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
        {
            if (context?.PropertyDescriptor?.PropertyType == typeof(ConnectionType)
                || context?.PropertyDescriptor?.PropertyType == typeof(ConnectionType?))
            {
                if (destinationType == typeof(bool))
                {
                    return true;
                }
            }

            return false;
        }

        public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type? destinationType)
        {
            var connectionType = (ConnectionType?)value;
            bool isFirst = this.isFirstController.Invoke();

            // For a controller that is not first, only LD_GDX is checked, whatever the connection
            // type.
            if (!isFirst) return this.controllerType == KTTypes.LD_GDX;

            if (connectionType.HasValue)
            {
                switch (connectionType.Value)
                {
                    // Three connection types have a controller type of their own; e.g. HID with
                    // LD_HIDIDENTIVE8I gives true, while HID with LD_GDX gives false.
                    case ConnectionType.RS485RS422Converter:
                        return this.controllerType == KTTypes.LD8000 & isFirst;
                    case ConnectionType.Bosch:
                        return this.controllerType == KTTypes.LD_COL8IO8OP & isFirst;
                    case ConnectionType.HID:
                        return this.controllerType == KTTypes.LD_HIDIDENTIVE8I & isFirst;
                    default:
                        break;
                }
            }

            // Null, Line, Tcp, RS485RS232Converter and any other uncased value fall back to
            // checking LD_GDX.
            return this.controllerType == KTTypes.LD_GDX;
        }
    }
}
