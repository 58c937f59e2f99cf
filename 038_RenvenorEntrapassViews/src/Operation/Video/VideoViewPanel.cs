using System.Windows.Controls.Primitives;

namespace Renvenor.Entrapass.Views.Operation.Video
{
    /// <summary>
    /// The panel of the video screen's panes (the cameras' players).
    /// </summary>
    public class VideoViewPanel : UniformGrid
    {
    }
}
