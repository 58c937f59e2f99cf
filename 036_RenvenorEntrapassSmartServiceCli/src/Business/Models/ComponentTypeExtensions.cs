using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Reads a component type from the text of a data row: its number or its member name, in any
    /// case.
    /// </summary>
    public static class ComponentTypeExtensions
    {
        /// <summary>
        /// Text that is neither throws.
        /// </summary>
        public static ComponentType From(this string value)
        {
            return (ComponentType)Enum.Parse(typeof(ComponentType), value, true);
        }

        /// <summary>
        /// Text that is neither, or no text, gives Undefined.
        /// </summary>
        public static ComponentType TryFrom(string value)
        {
            return Enum.TryParse(value, true, out ComponentType result) ? result : ComponentType.Undefined;
        }
    }
}
