/*
 * Maps a Preset element to its index and description, both as text, for XmlSerializer; Empty is
 * one shared instance with both fields null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    [XmlRoot(ElementName = "Preset", IsNullable = false)]
    public class PresetDto
    {
        [XmlElement(ElementName = "PresetIndex")]
        public string PresetIndex { get; set; }

        [XmlElement(ElementName = "PresetDescription")]
        public string PresetDescription { get; set; }

        public static readonly PresetDto Empty = new PresetDto();
    }
}
