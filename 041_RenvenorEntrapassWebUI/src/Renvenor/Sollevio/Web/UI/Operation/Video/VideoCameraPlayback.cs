/*
 * Carries one playback request: start and end values as doubles, per-camera metadata and an IP
 * address.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    using System.Collections.Generic;

    public class VideoCameraPlayback
    {
        public double EndDate { get; set; }

        public double StartDate { get; set; }

        public List<PlaybackMetadataForCamera> CamerasMetadata { get; set; }

        public string IPAddress { get; set; }
    }
}
