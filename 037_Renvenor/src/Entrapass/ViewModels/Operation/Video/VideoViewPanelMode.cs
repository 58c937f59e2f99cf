namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    /// <summary>
    /// The video view panel mode enumeration.
    /// </summary>
    public enum VideoViewPanelMode
    {
        /// <summary>
        /// One camera view (1 X 1).
        /// </summary>
        View1X1 = 0,

        /// <summary>
        /// Two by two view (4 cameras).
        /// </summary>
        View2X2 = 1,

        /// <summary>
        /// Three by three View (9 cameras).
        /// </summary>
        View3X3 = 2,

        /// <summary>
        /// Four by four view (16 cameras).
        /// </summary>
        View4X4 = 3,

        /// <summary>
        /// These values equal their pane counts and are not in order.
        /// </summary>
        View6Panes = 6,
        View8Panes = 8,
        View13Panes = 13,
        View10Panes = 10,
        View7Panes = 7,

        /// <summary>
        /// The none.
        /// </summary>
        None = -1
    }
}
