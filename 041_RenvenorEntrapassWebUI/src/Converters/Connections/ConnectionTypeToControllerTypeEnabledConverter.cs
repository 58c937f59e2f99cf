/*
 * Decides, as a bool, whether a connection type choice is enabled for a controller whose KTTypes
 * is fixed at construction. CanConvertTo accepts only a ConnectionType or nullable ConnectionType
 * property converted to bool. ConvertTo runs the isFirstController callback on every call, so the
 * result reflects the state at conversion time.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;

namespace Renvenor.Entrapass.Web.UI.Converters.Connections
{
    public class ConnectionTypeToControllerTypeEnabledConverter : TypeConverter
    {
        /// <summary>
        /// Invoked once per ConvertTo call rather than once at construction.
        /// </summary>
        private readonly Func<bool> isFirstController;
        private readonly KTTypes controllerType;

        public ConnectionTypeToControllerTypeEnabledConverter(Func<bool> isFirstController, KTTypes controllerType)
        {
            this.isFirstController = isFirstController;
            this.controllerType = controllerType;
        }

        public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
        {
            if (context?.PropertyDescriptor?.PropertyType == typeof(ConnectionType?)
                || context?.PropertyDescriptor?.PropertyType == typeof(ConnectionType))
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

            // A controller that is not first gets every connection type enabled, including null
            // and unlisted values.
            if (!isFirst) return true;

            if (connectionType.HasValue)
            {
                switch (connectionType.Value)
                {
                    case ConnectionType.RS485RS232Converter:
                        // Each converter type pairs with exactly one controller type; isFirst is
                        // always true here, so e.g. HID with an LD_HIDIDENTIVE8I controller gives
                        // true and with LD8000 gives false.
                        return this.controllerType == KTTypes.LD_GDX & isFirst;
                    case ConnectionType.RS485RS422Converter:
                        return this.controllerType == KTTypes.LD8000 & isFirst;
                    case ConnectionType.Bosch:
                        return this.controllerType == KTTypes.LD_COL8IO8OP & isFirst;
                    case ConnectionType.HID:
                        return this.controllerType == KTTypes.LD_HIDIDENTIVE8I & isFirst;
                    case ConnectionType.Line:
                    // Line and Tcp are enabled for any controller type.
                    case ConnectionType.Tcp:
                        return true;
                    default:
                        break;
                }
            }

            // Null and any connection type without a case are disabled.
            return false;
        }
    }
}
