namespace Renvenor.Entrapass.Business.Video.Ptz
{
    /// <summary>
    /// What an edit of a PTZ camera's presets does.
    /// </summary>
    public enum PtzEditPresetCommandType
    {
        New,
        Replace,
        Rename,
        Delete
    }
}
