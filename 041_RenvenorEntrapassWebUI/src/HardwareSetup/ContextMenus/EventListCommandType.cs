/*
 * Event-list commands that open a device, cardholder, playback, live video or map.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum EventListCommandType
    {
        DisplayDevice,
        DisplayCardholder,
        DisplayPlayback,
        DisplayLive,
        DisplayMap
    }
}
