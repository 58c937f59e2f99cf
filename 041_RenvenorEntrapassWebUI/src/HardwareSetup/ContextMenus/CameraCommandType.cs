/*
 * Context-menu commands for a camera; Display is the only member.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum CameraCommandType
    {
        Display
    }
}
