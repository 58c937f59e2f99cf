/*
 * Context-menu commands for a gateway: reload and full status.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum GatewayCommandType
    {
        Reload,
        FullStatus
    }
}
