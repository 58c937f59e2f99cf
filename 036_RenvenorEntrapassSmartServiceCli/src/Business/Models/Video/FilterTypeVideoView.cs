namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// Owner ids that the camera lists take as a filter instead of an owner.
    /// </summary>
    public static class FilterTypeVideoView
    {
        /// <summary>
        /// No owner: every camera, the integrated ones included.
        /// </summary>
        public const int IncludeAllInIntegrated = 0;
    }
}
