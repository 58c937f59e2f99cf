/*
 * Node type for a commissioning report tree, built on the generic HierarchyTreeModel with itself
 * as the node type, and carrying a depth counter and the door, input and relay field models for
 * the node.
 */
using System.Collections.Generic;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    public class CommissioningReportHierarchyTreeModel : HierarchyTreeModel<CommissioningReportHierarchyTreeModel>
    {
        public int DeepCount { get; set; }

        /// <summary>
        /// Each collection starts as an empty list so items can be added at once, but a setter can
        /// replace it with another collection.
        /// </summary>
        public ICollection<DoorFieldModel> Doors { get; set; } = new List<DoorFieldModel>();

        public ICollection<InputFieldModel> Inputs { get; set; } = new List<InputFieldModel>();

        public ICollection<RelayFieldModel> Relays { get; set; } = new List<RelayFieldModel>();
    }
}
