namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    /// <summary>
    /// Context-menu command for a map.
    /// </summary>
    public enum MapCommandType
    {
        Display
    }
}
