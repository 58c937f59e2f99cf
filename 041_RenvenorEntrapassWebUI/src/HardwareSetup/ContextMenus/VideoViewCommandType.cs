namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    /// <summary>
    /// Context-menu commands for a video view.
    /// </summary>
    public enum VideoViewCommandType
    {
        Display, ///< Display live or playback for camera.
        Delete
    }
}
