/*
 * Context-menu commands for an intrusion panel; FullStatus is the only member.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum IntrusionPanelCommandType
    {
        FullStatus
    }
}
