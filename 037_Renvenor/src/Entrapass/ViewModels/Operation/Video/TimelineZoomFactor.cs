namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    /// <summary>
    /// The time line zoom factor enumeration.
    /// </summary>
    public enum TimelineZoomFactor
    {
        /// <summary>
        /// The x 1.
        /// </summary>
        X1 = 1,

        /// <summary>
        /// The x 2.
        /// </summary>
        X2 = 2,

        /// <summary>
        /// The x 4.
        /// </summary>
        X4 = 3,

        /// <summary>
        /// The x 8.
        /// </summary>
        X8 = 4,

        /// <summary>
        /// The x 16.
        /// </summary>
        X16 = 5,
    }
}
