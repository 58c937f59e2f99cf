/*
 * Map-object commands; None is 0 and therefore the default value.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum MapObjectModelCommandType      
    {
        None,
        FullStatus,
        Remove,
        Top,
        Bottom,
        Left,
        Right         
    }
}
