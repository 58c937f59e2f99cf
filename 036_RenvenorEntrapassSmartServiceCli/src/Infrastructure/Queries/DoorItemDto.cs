/*
 * Maps a DoorItem XML element for XmlSerializer. It adds a door type, a lock type and four input
 * flags to the members inherited from DeviceItemDto.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Defines how XmlSerializer should serialize the DoorItemDto object.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorItem", IsNullable = false, Namespace = "")]
    public class DoorItemDto : DeviceItemDto
    {
        [XmlElement(ElementName = "DoorType")]
        public EnumSerializer<DoorTypes> DoorType { get; set; }

        [XmlElement(ElementName = "LockType")]
        public EnumSerializer<LockTypes> LockType { get; set; }

        /// <summary>
        /// Unlike the nullable flags in DoorFeaturesDto, these four flags are non-nullable and have
        /// no ShouldSerialize methods. Each one therefore always holds a value, which is the type's
        /// default when the element is missing.
        /// </summary>
        [XmlElement(ElementName = "Contact")]
        public BooleanXmlSerializable Contact { get; set; }

        [XmlElement(ElementName = "RequestExit")]
        public BooleanXmlSerializable RequestExit { get; set; }

        [XmlElement(ElementName = "SameDoor")]
        public BooleanXmlSerializable SameDoor { get; set; }

        [XmlElement(ElementName = "UsePushButtonAsInput")]
        public BooleanXmlSerializable UsePushButtonAsInput { get; set; }
    }
}
