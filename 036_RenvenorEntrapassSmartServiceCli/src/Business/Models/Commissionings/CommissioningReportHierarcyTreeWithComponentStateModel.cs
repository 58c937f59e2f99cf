/*
 * A tree node for a commissioning report that carries a component state and lists of door, input
 * and relay fields. The type passes itself to HierarchyTreeModel, so the tree's node type is this
 * class. Unlike the ModelBase-style models, its members are plain auto-properties.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    public class CommissioningReportHierarcyTreeWithComponentStateModel : HierarchyTreeModel<CommissioningReportHierarcyTreeWithComponentStateModel>
	{
        public int DeepCount { get; set; }

        public ComponentStateItemModel ComponentState { get; set; }

        /// <summary>
        /// The three collections start as empty lists so callers can add to them at once, but any
        /// setter can still replace them with null.
        /// </summary>
        public ICollection<DoorFieldModel> Doors { get; set; } = new List<DoorFieldModel>(0);

        public ICollection<InputFieldModel> Inputs { get; set; } = new List<InputFieldModel>(0);

        public ICollection<RelayFieldModel> Relays { get; set; } = new List<RelayFieldModel>(0);
	}
}
