/*
 * Turns a combined set of connection extra-field flags into an array of field-name strings. Each
 * flag is checked in a fixed order, and a name is added for each one that is set, so the output
 * keeps that order. For example, SiteId | EnableMac gives ["Cluster", "EnableMac"], and no flags
 * give an empty array.
 */
using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    public static class ConnectionExtraFieldTypeExtensions
    {
        public static string[] ToStringArray(this ConnectionExtraFieldType extraFields)
        {
            List<string> fields = new List<string>();

            // Some names differ from their flag: SiteId gives "Cluster", GatewayId gives "GSI" and
            // ConnectionType gives "SiteConnection".
            if (extraFields.HasFlag(ConnectionExtraFieldType.SiteId))
                fields.Add("Cluster");
            if (extraFields.HasFlag(ConnectionExtraFieldType.GatewayId))
                fields.Add("GSI");
            if (extraFields.HasFlag(ConnectionExtraFieldType.Description1))
                fields.Add("Description1");
            if (extraFields.HasFlag(ConnectionExtraFieldType.Description2))
                fields.Add("Description2");
            if (extraFields.HasFlag(ConnectionExtraFieldType.CommissioningStateAsParent))
                fields.Add("CommissioningStateAsParent");
            if (extraFields.HasFlag(ConnectionExtraFieldType.GsiType))
                fields.Add("GSIType");
            if (extraFields.HasFlag(ConnectionExtraFieldType.ConnectionType))
                fields.Add("SiteConnection");
            if (extraFields.HasFlag(ConnectionExtraFieldType.EnableMac))
                fields.Add("EnableMac");

            return fields.ToArray();
        }
    }
}
