namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A camera's details (its presets under it) in the video screen's tree.
    /// </summary>
    public class CameraDetailsInfo
    {
    }
}
