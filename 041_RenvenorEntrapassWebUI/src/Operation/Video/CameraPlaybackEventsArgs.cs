namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The playback metadata found for the cameras named, raised by the camera manager.
    /// </summary>
    public class CameraPlaybackEventsArgs : EventArgs
    {
        public CameraPlaybackEventsArgs(IEnumerable<VideoCameraPlayback> metadata, string[] cameraNames)
        {
            Metadata = metadata;
            CameraNames = cameraNames;
        }

        public IEnumerable<VideoCameraPlayback> Metadata { get; }

        public string[] CameraNames { get; }
    }
}
