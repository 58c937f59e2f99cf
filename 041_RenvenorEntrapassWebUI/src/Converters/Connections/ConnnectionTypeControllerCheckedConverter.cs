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
    public class ConnnectionTypeControllerCheckedConverter : TypeConverter
    {
        private readonly Func<bool> isFirstController;
        private readonly KTTypes controllerType;

        public ConnnectionTypeControllerCheckedConverter(Func<bool> isFirstController, KTTypes controllerType)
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
                    // Only RS485RS422Converter and Bosch get a controller type of their own; e.g.
                    // Bosch with LD_COL8IO8OP gives true, while Bosch with LD_GDX gives false.
                    case ConnectionType.RS485RS422Converter:
                        return this.controllerType == KTTypes.LD8000 & isFirst;
                    case ConnectionType.Bosch:
                        return this.controllerType == KTTypes.LD_COL8IO8OP & isFirst;
                    default:
                        break;
                }
            }

            // Null, Line, Tcp, RS485RS232Converter and any other uncased value fall back to
            // checking LD_GDX, the same rule as for a controller that is not first.
            return this.controllerType == KTTypes.LD_GDX;
        }
    }
}
