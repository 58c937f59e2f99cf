namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    /// <summary>
    /// Typ of zoom modes.
    /// </summary>
    public enum ZoomMode
    {
        /// <summary>
        /// Zoom + .
        /// </summary>
        Increase,

        /// <summary>
        /// Zoom - .
        /// </summary>
        Decrease
    }
}
