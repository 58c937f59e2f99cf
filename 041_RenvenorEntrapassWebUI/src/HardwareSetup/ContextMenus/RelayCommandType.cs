/*
 * Relay commands: activation modes, back to schedule, full status, and editing in a new tab.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum RelayCommandType
    {
        Activate,
        Deactivate,
        TemporaryActivate,
        BackToSchedule,
        FullStatus,
        EditInNewTab
    }
}
