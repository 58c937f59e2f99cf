/*
 * Holds playback details for an event video on top of DataComponentDto: an optional record count
 * and a list of VideoPlayback entries.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("EventVideoPlayback", Namespace="", IsNullable=false)]
    public class EventVideoPlaybackDto : DataComponentDto {
        
        [System.Xml.Serialization.XmlElementAttribute("VideoRecordCount")]
        public int? VideoRecordCount { get; set; }

        /// <summary>
        /// A null count omits the VideoRecordCount element, which differs from sending 0.
        /// </summary>
        public bool ShouldSerializeVideoRecordCount()
        {
            return VideoRecordCount.HasValue;
        }

        /// <summary>
        /// XmlArray and XmlArrayItem nest the entries as VideoPlayback elements inside one
        /// VideoPlaybacks wrapper, unlike the bare repeated Items arrays elsewhere.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("VideoPlaybacks")]
        [System.Xml.Serialization.XmlArrayItemAttribute("VideoPlayback")]
        public List<VideoPlaybackDto> VideoPlaybacks { get; set; }
    }
}
