namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// The recording's metadata of one camera as its player gives it; the metadata timeline keeps it
    /// with the camera's spans.
    /// </summary>
    public class PlaybackMetadataForCamera
    {
    }
}
