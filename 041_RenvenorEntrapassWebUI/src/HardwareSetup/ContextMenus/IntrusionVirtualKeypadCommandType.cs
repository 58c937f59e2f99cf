/*
 * Context-menu commands for an intrusion virtual keypad; VirtualKeypad is the only member.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum IntrusionVirtualKeypadCommandType
    {
        VirtualKeypad,
    }
}
