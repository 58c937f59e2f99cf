/*
 * Defines the XML shapes for per-camera playback metadata. A Camera element carries its position,
 * camera number, a metadata count and a list of Metadata entries. Each entry has begin and end
 * times as OLE Automation date numbers, plus Alarm and Motion flags. The flags travel through XML
 * as strings and are kept as booleans.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Camera", IsNullable = false, Namespace = "")]
    public class PlaybackMetadataForCamera
    {
        /// <summary>
        /// Marked XmlIgnore, so deserialization never fills this; code must set it.
        /// </summary>
        [XmlIgnore]
        public string IpAddress { get; set; }

        [XmlElement(ElementName = "Position")]
        public int Position { get; set; }

        [XmlElement(ElementName = "CameraNumber")]
        public int CameraNumber { get; set; }

        [XmlElement(ElementName = "MetadataCount")]
        public int MetadataCount { get; set; }

        [XmlElement(ElementName = "Metadata")]
        public List<PlaybackMetadata> Metadata { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Metadata", IsNullable = false, Namespace = "")]
    public class PlaybackMetadata
    {
        [XmlIgnore]
        public bool IsAlarm { get; set; }

        [XmlIgnore]
        public bool IsMotion { get; set; }

        [XmlElement(ElementName = "BeginTime")]
        public double StartOADateTime { get; set; }

        [XmlElement(ElementName = "EndTime")]
        public double EndOADateTime { get; set; }

        /// <summary>
        /// The setter lowercases before parsing, so "TRUE" and "True" both give true. Any text
        /// other than true or false throws FormatException, and a null value throws before parsing.
        /// The getter writes "True" or "False".
        /// </summary>
        [XmlElement(ElementName = "Alarm")]
        public string Alarm
        {
            get { return IsAlarm.ToString(); }
            set { IsAlarm = Boolean.Parse(value.ToLower()); }
        }

        [XmlElement(ElementName = "Motion")]
        public string Motion
        {
            get { return IsMotion.ToString(); }
            set { IsMotion = Boolean.Parse(value.ToLower()); }
        }

        /// <summary>
        /// FromOADate treats the fractional part as the time of day, so a value ending in .25 falls
        /// at 06:00.
        /// </summary>
        public DateTime StartDateTime
        {
            get { return DateTime.FromOADate(StartOADateTime); }
        }

        public DateTime EndDateTime
        {
            get { return DateTime.FromOADate(EndOADateTime); }
        }
    }
}
