/*
 * Exposes panel communication state, DLL state and reload flag, reading each Properties key
 * through a conversion helper every time it is accessed.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public class PanelStateItemModel: ComponentStateItemModel
    {
        public PanelCommStateEnum? PanelCommState => Properties.GetValueOrDefault("PANELCOMMSTATE").ToPanelCommStateEnum();

        public PanelCommDllStateEnum? PanelCommDllState => Properties.GetValueOrDefault("PANELCOMMDLLSTATE").ToPanelCommDllStateEnum();

        public bool PanelReload => Properties.GetValueOrDefault("PANELRELOAD").ToBoolean();
    }
}
