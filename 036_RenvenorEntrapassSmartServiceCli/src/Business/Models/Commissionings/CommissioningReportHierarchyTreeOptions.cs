/*
 * Gathers one extra-field selector for each level of the report hierarchy: site, connection,
 * controller, door, input and relay. The class holds no logic, so any selector that is never set
 * keeps its enum's zero value.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    public class CommissioningReportHierarchyTreeOptions
    {
        public SiteExtraFieldType SiteExtraFields { get; set; }

        public ConnectionExtraFieldType ConnectionExtraFields { get; set; }

        public ControllerExtraFieldType ControllerExtraFields { get; set; }

        public DoorExtraFieldType DoorExtraFields { get; set; }

        public InputExtraFieldType InputExtraFields { get; set; }

        public RelayExtraFieldType RelayExtraFields { get; set; }
    }
}
