/*
 * Context-menu commands for a controller: hard reset, soft reset, full status.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum ControllerCommandType
    {
        HardReset,
        SoftReset,
        FullStatus
    }
}
