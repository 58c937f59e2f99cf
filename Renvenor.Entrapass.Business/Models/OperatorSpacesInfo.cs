using System.Collections.Generic;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// The operator's workspace as the screens leave it for the session: which panels of the HID
    /// mobile access window are expanded, the doors, inputs, relays and intrusion components monitored or pinned; whether
    /// the dock views show their tutorial (off until set); the columns chosen for the grids, by grid (DataGridColumns).
    /// </summary>
    public class OperatorSpacesInfo
    {
        public OperatorSpaceItemsInfo<LightComponentOfDoorInfo> Doors { get; } = new OperatorSpaceItemsInfo<LightComponentOfDoorInfo>();

        public OperatorSpaceItemsInfo<LightComponentOfInputInfo> Inputs { get; } = new OperatorSpaceItemsInfo<LightComponentOfInputInfo>();

        public OperatorSpaceItemsInfo<LightComponentOfRelayInfo> Relays { get; } = new OperatorSpaceItemsInfo<LightComponentOfRelayInfo>();

        public OperatorSpaceItemsInfo<LightComponentOfPanelComponentInfo> PanelComponents { get; } = new OperatorSpaceItemsInfo<LightComponentOfPanelComponentInfo>();

        public bool HidPartNumberIsOpen { get; set; }

        public bool InvitationIsOpen { get; set; }

        public bool CredentialIsOpen { get; set; }

        public bool MobileIdIsOpen { get; set; }

        public bool IsTutorialEnabled { get; set; }

        public List<Parameter> DataGridColumns { get; } = new List<Parameter>();
    }
}
