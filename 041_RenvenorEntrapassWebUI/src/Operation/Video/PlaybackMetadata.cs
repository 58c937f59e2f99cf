namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    using System.Collections.Generic;

    /// <summary>
    /// One camera's recorded periods within a playback, as the screen uses them (the video API's
    /// XML types are turned into these by the metadata wrappers).
    /// </summary>
    public class PlaybackMetadataForCamera
    {
        public string IpAddress { get; set; }

        public int Position { get; set; }

        public int CameraNumber { get; set; }

        public int MetadataCount { get; set; }

        public List<PlaybackMetadata> Metadata { get; set; }
    }

    /// <summary>
    /// One recorded period; the times are OLE Automation dates.
    /// </summary>
    public class PlaybackMetadata
    {
        public bool IsAlarm { get; set; }

        public bool IsMotion { get; set; }

        public double StartOADateTime { get; set; }

        public double EndOADateTime { get; set; }
    }
}
