/*
 * Turns a GatewayExtraFieldType flag set into the field names to request from EntraPass, giving an
 * empty array whenever GSIType is not set.
 */
using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways
{
    /// <summary>
    /// Defines additional fields to obtain from EntraPass.
    /// </summary>
    public static class SiteExtraFieldTypeExtensions
    {
        public static string[] ToStringArray(this GatewayExtraFieldType extraFields)
        {
            var list = new List<string>();

            if (extraFields.HasFlag(GatewayExtraFieldType.GSIType))
                list.Add("GSIType");

            return list.ToArray();
        }
    }
}
