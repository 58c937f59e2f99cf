/*
 * Describes a CameraDetails XML element: camera id, description, extra info, number, type, icon
 * and state, the preset and sequence counts, all as text, plus wrapped lists of presets and
 * sequences.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CameraDetails", IsNullable = false)]
    public class CameraDetailsDto
    {
        [XmlElement(ElementName = "CameraId")]
        public string CameraId { get; set; }

        [XmlElement(ElementName = "CameraDescription")]
        public string CameraDescription { get; set; }

        [XmlElement(ElementName = "ExtraInfo")]
        public string ExtraInfo { get; set; }

        /// <summary>
        /// Numeric-looking fields such as this one stay strings, so any text is accepted when
        /// reading and callers must parse it themselves.
        /// </summary>
        [XmlElement(ElementName = "CameraNumber")]
        public string CameraNumber { get; set; }

        [XmlElement(ElementName = "CameraType")]
        public string CameraType { get; set; }

        [XmlElement(ElementName = "CameraIcon")]
        public string CameraIcon { get; set; }

        [XmlElement(ElementName = "CameraState")]
        public string CameraState { get; set; }

        /// <summary>
        /// PresetCount and SequenceCount are read as given and are not checked against the lengths
        /// of Presets and Sequences.
        /// </summary>
        [XmlElement(ElementName = "PresetCount")]
        public string PresetCount { get; set; }

        [XmlElement(ElementName = "SequenceCount")]
        public string SequenceCount { get; set; }

        /// <summary>
        /// Presets are read from a Presets wrapper element holding repeated Preset children;
        /// without the wrapper the array stays null.
        /// </summary>
        [XmlArray(ElementName = "Presets")]
        [XmlArrayItem("Preset", typeof(PresetDto), IsNullable = false)]
        public PresetDto[] Presets { get; set; }

        /// <summary>
        /// Sequences use the same wrapper layout, with Sequence children inside a Sequences
        /// element.
        /// </summary>
        [XmlArray(ElementName = "Sequences")]
        [XmlArrayItem("Sequence", typeof(SequenceDto), IsNullable = false)]
        public SequenceDto[] Sequences { get; set; }
    }
}
