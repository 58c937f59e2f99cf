using System;
using System.Globalization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    /// <summary>
    /// Maps IP address settings between the wire text form and IpAddressType; From and To must stay
    /// inverse for "0" and "1".
    /// </summary>
    public static class IpAddressTypeExtensions
    {
        /// <summary>
        /// Convert string value to <see cref="IpAddressType"/>
        /// </summary>
        /// <param name="s">Input value.</param>
        /// <returns>
        /// Corresponded <see cref="IpAddressType" /> value.
        /// </returns>
        public static IpAddressType? From(string s)
        {
            // Null and empty both mean no setting, so callers get null rather than an exception.
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }

            // Matching is exact: " 0" or "00" falls through to the exception.
            switch (s)
            {
                case "0":
                    return IpAddressType.DHCP;

                case "1":
                    return IpAddressType.Static;
            }
            // Any other non-empty text is rejected loudly instead of returning null, unlike the
            // state converters.
            throw new NotSupportedException($"The {s} is not supported");
        }

        /// <summary>
        /// Convert <see cref="IpAddressType"/> value to its corresponded string presentation.
        /// </summary>
        /// <param name="addressType">The <see cref="IpAddressType"/> to convert.</param>
        /// <returns>
        /// Corresponded string presentation of <paramref name="addressType"/>.
        /// </returns>
        public static string To(this IpAddressType addressType)
        {
            // Relies on the enum's numeric values matching the wire codes; From must still accept
            // this output.
            return ((int)addressType).ToString(CultureInfo.InvariantCulture);
        }
    }
}
