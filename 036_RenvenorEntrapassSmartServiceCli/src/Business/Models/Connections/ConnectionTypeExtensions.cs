using System.Globalization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    /// <summary>
    /// A connection type travels as the text of its number.
    /// </summary>
    public static class ConnectionTypeExtensions
    {
        /// <summary>
        /// Empty or unknown text gives DirectRs232.
        /// </summary>
        public static ConnectionType From(string value)
        {
            return value.ToEnum<ConnectionType>();
        }

        public static string To(this ConnectionType value)
        {
            return ((int)value).ToString(CultureInfo.InvariantCulture);
        }
    }
}
