/*
 * Converts a set of elevator-floor extra-field flags into an array of field-name strings. Each
 * flag is tested on its own and adds its name or names in a fixed order, so the output order never
 * depends on how the flags were combined.
 */
using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators
{
    public static class ElevatorFloorExtraFieldTypeExtensions
    {
        public static string[] ToStringArray(this ElevatorFloorExtraFieldType extraFields)
        {
            var list = new List<string>();

            // Several flags map to names that differ from the flag, such as SiteId to "Cluster",
            // so the names cannot be derived from the enum.
            if (extraFields.HasFlag(ElevatorFloorExtraFieldType.SiteId))
            {
                list.Add("Cluster");
            }
            if (extraFields.HasFlag(ElevatorFloorExtraFieldType.GatewayId))
            {
                list.Add("GSI");
            }
            if (extraFields.HasFlag(ElevatorFloorExtraFieldType.ConnectionId))
            {
                list.Add("FkParent");
            }
            if (extraFields.HasFlag(ElevatorFloorExtraFieldType.Description))
            {
                // Description adds two names, so the array can be longer than the number of set
                // flags; Description | ItemCount gives Description1, Description2, ItemCount.
                list.Add("Description1");
                list.Add("Description2");
            }
            if (extraFields.HasFlag(ElevatorFloorExtraFieldType.AllValid))
            {
                list.Add("AllValid");
            }
            if (extraFields.HasFlag(ElevatorFloorExtraFieldType.ItemCount))
            {
                list.Add("ItemCount");
            }

            return list.ToArray();
        }
    }
}
