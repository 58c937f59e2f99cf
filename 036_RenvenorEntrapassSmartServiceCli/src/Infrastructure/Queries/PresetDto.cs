/*
 * Declares the XML shape of a preset: a Preset root carrying an index and a description, both
 * text, on top of DataComponentDto's members. Each is left out only when null, so an empty string
 * still writes an element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Preset", IsNullable = false, Namespace = "")]
    public class PresetDto : DataComponentDto
    {
        [XmlElement(ElementName = "PresetIndex")]
        public string PresetIndex { get; set; }

        [XmlElement(ElementName = "PresetDescription")]
        public string PresetDescription { get; set; }

        public bool ShouldSerializePresetIndex()
        {
            return PresetIndex != null;
        }

        public bool ShouldSerializePresetDescription()
        {
            return PresetDescription != null;
        }
    }
}
