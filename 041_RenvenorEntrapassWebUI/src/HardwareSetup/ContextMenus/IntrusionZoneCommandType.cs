/*
 * Zone commands: full status, bypass, and removing a bypass.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum IntrusionZoneCommandType
    {
        FullStatus,
        ZoneBypass,
        ZoneUnBypass
    }
}
