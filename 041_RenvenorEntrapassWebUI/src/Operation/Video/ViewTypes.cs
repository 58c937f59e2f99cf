namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    /// <summary>
    /// What a pane of a saved video view shows (ViewModel.ViewType): live video.
    /// </summary>
    public enum ViewTypes
    {
        Live = 0
    }
}
