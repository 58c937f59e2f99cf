/*
 * Context-menu commands for a connection; FullStatus is the only member.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum ConnectionCommandType
    {
        FullStatus
    }
}
