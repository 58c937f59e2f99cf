using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// A door group to add: its names, the gateway or site it belongs to and its doors.
    /// </summary>
    public class DoorGroupModel
    {
        public string PrimaryName { get; set; }

        public string SecondaryName { get; set; }

        /// <summary>
        /// The id of the gateway or site, as text.
        /// </summary>
        public string GatewaySiteId { get; set; }

        /// <summary>
        /// "1" when the group is valid everywhere, else "0".
        /// </summary>
        public string AllValid { get; set; }

        public List<DoorGroupItemModel> DoorGroupItems { get; set; }
    }
}
