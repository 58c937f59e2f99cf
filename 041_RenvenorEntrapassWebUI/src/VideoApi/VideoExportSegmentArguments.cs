/*
 * Defines the XML shapes for a VideoPlaybacks document. Each VideoPlayback has OLE Automation
 * start and end dates, an IP address, and a Cameras list that reuses PlaybackMetadataForCamera for
 * each camera.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "VideoPlaybacks", IsNullable = false, Namespace = "")]
    public class VideoPlaybackXml
    {
        /// <summary>
        /// Placed directly under the root, with no wrapper element.
        /// </summary>
        [XmlElement(ElementName = "VideoPlayback")]
        public List<VideoCameraPlayback> VideoCameraPlaybacks { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "VideoPlayback", IsNullable = false, Namespace = "")]
    public class VideoCameraPlayback
    {
        [XmlElement(ElementName = "StartDate")]
        public double StartDate { get; set; }

        [XmlElement(ElementName = "EndDate")]
        public double EndDate { get; set; }

        [XmlElement(ElementName = "IPAddress")]
        public string IPAddress { get; set; }

        /// <summary>
        /// Unlike the playback list, cameras sit inside a Cameras wrapper, one Camera element each.
        /// </summary>
        [XmlArray(ElementName = "Cameras")]
        [XmlArrayItem(ElementName = "Camera")]
        public List<PlaybackMetadataForCamera> CamerasMetadata { get; set; }
    }
}
