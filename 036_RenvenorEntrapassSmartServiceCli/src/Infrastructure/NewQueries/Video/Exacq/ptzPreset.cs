/*
 * Defines XML-mapped shapes for camera presets: a PRESET root holding an array of entries, each
 * with an integer Id and a Name.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.Exacq {
    using System.Xml.Serialization;
    using Queries;
    [XmlRoot(ElementName = "PRESET", IsNullable = false, Namespace = "")]
    [XmlType(AnonymousType = true)]
    public class ptzPreset {
        private ptzPresetDto[] presets;

        public ptzPresetDto[] Presets {
            get {
                return this.presets;
            }
            set {
                // Assigning null stores an empty array. A fresh instance whose setter never ran
                // still returns null.
                this.presets = value ?? new ptzPresetDto[0];
            }
        }
    }

    public class ptzPresetDto : DataComponentDto {
        [XmlElement(ElementName = "Id")]
        public int Id { get; set; }

        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }
    }
}
