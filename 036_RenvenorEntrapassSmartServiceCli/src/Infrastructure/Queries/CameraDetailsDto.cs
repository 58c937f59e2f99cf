/*
 * Maps a CameraDetails XML element with no namespace to a camera's ID, texts, numeric settings and
 * counts, plus nested preset and sequence lists, for XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CameraDetails", IsNullable = false, Namespace = "")]
    public class CameraDetailsDto : DataComponentDto
    {
        [XmlElement(ElementName = "CameraID")]
        public int? CameraId { get; set; }

        [XmlElement(ElementName = "CameraDescription")]
        public string CameraDescription { get; set; }

        [XmlElement(ElementName = "ExtraInfo")]
        public string ExtraInfo { get; set; }

        /// <summary>
        /// Unlike CameraId, the numeric fields from here through SequenceCount are plain ints with
        /// no ShouldSerialize method, so they are written even when they hold 0.
        /// </summary>
        [XmlElement(ElementName = "CameraNumber")]
        public int CameraNumber { get; set; }

        [XmlElement(ElementName = "CameraType")]
        public int CameraType { get; set; }

        [XmlElement(ElementName = "CameraIcon")]
        public int CameraIcon { get; set; }

        [XmlElement(ElementName = "CameraState")]
        public int CameraState { get; set; }

        [XmlElement(ElementName = "PresetCount")]
        public int PresetCount { get; set; }

        [XmlElement(ElementName = "SequenceCount")]
        public int SequenceCount { get; set; }

        /// <summary>
        /// XmlArray wraps the list in a Presets element with one Preset child per item, and
        /// Sequences below has the same shape.
        /// </summary>
        [XmlArray(ElementName = "Presets")]
        [XmlArrayItem(ElementName = "Preset")]
        public List<PresetDto> Presets { get; set; }

        [XmlArray(ElementName = "Sequences")]
        [XmlArrayItem(ElementName = "Sequence")]
        public List<SequenceDto> Sequences { get; set; }


        /// <summary>
        /// XmlSerializer finds these methods by their ShouldSerialize-plus-property name and skips
        /// the element when one returns false, so a null ID or null text is left out.
        /// </summary>
        public bool ShouldSerializeCameraId() => CameraId.HasValue;
        public bool ShouldSerializeCameraDescription() => CameraDescription != null;
        public bool ShouldSerializeExtraInfo() => ExtraInfo != null;
    }
}
