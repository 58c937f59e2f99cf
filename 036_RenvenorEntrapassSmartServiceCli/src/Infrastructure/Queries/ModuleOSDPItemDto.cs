/*
 * Describes a single reader on an OSDP module: its address, serial number, class, type and
 * associated door id, as strings under a ModuleOSDPItem root. Each property's ShouldSerialize
 * method, called by XmlSerializer by naming convention, omits the element when the value is null.
 * With all five null, only the root and any base DataComponentDto members remain.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ModuleOSDPItem", IsNullable = false, Namespace = "")]
    public class ModuleOSDPItemDto : DataComponentDto
    {
        [XmlElement(ElementName = "OSDPReaderAddress")]
        public string OSDPReaderAddress { get; set; }
        public bool ShouldSerializeOSDPReaderAddress() => OSDPReaderAddress != null;

        [XmlElement(ElementName = "ReaderSerialNumber")]
        public string ReaderSerialNumber { get; set; }
        public bool ShouldSerializeReaderSerialNumber() => ReaderSerialNumber != null;

        [XmlElement(ElementName = "ReaderClass")]
        public string ReaderClass { get; set; }
        public bool ShouldSerializeReaderClass() => ReaderClass != null;

        [XmlElement(ElementName = "ReaderType")]
        public string ReaderType { get; set; }
        public bool ShouldSerializeReaderType() => ReaderType != null;

        [XmlElement(ElementName = "ReaderAssociatedDoorId")]
        public string ReaderAssociatedDoorId { get; set; }
        public bool ShouldSerializeReaderAssociatedDoorId() => ReaderAssociatedDoorId != null;
    }
}
