/*
 * Describes a single reader on an IoSmart OSDP module: its address, serial number, class, type and
 * associated door id, all as strings under a ModuleIoSmartOSDPItem root. Each property has a
 * ShouldSerialize method that XmlSerializer finds by name, so only non-null values are written. An
 * empty string still passes that check and writes an empty element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ModuleIoSmartOSDPItem", IsNullable = false, Namespace = "")]
    public class ModuleIoSmartOSDPItemDto : DataComponentDto
    {
        /// <summary>
        /// This element name and the root name are the two points where this type differs from
        /// ModuleOSDPItemDto.
        /// </summary>
        [XmlElement(ElementName = "IoSmartOSDPReaderAddress")]
        public string IoSmartOSDPReaderAddress { get; set; }
        public bool ShouldSerializeIoSmartOSDPReaderAddress() => IoSmartOSDPReaderAddress != null;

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
