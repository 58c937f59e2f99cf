/*
 * Maps each set FloorGroupExtraFieldType flag to the EntraPass field names it needs, appends them
 * in a fixed order and returns them as an array.
 */
using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Groups
{
    /// <summary>
    /// Defines additional fields to obtain from EntraPass.
    /// </summary>
    public static class FloorGroupExtraFieldTypeExtensions
    {
        public static string[] ToStringArray(this FloorGroupExtraFieldType extraFields)
        {
            var list = new List<string>();

            // Requested names differ from the flag names: SiteId and GatewayId give Cluster and
            // GSI.
            if (extraFields.HasFlag(FloorGroupExtraFieldType.SiteId))
                list.Add("Cluster");

            if (extraFields.HasFlag(FloorGroupExtraFieldType.GatewayId))
                list.Add("GSI");

            if (extraFields.HasFlag(FloorGroupExtraFieldType.ConnectionId))
                list.Add("FkParent");

            // One Description flag adds two names, so SiteId plus Description yields Cluster,
            // Description1, Description2.
            if (extraFields.HasFlag(FloorGroupExtraFieldType.Description))
            {
                list.Add("Description1");
                list.Add("Description2");
            }

            if (extraFields.HasFlag(FloorGroupExtraFieldType.AllValid))
                list.Add("AllValid");

            if (extraFields.HasFlag(FloorGroupExtraFieldType.ItemCount))
                list.Add("ItemCount");

            return list.ToArray();
        }
    }
}
