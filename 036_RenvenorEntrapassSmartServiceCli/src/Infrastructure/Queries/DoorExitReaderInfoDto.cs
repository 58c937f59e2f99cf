/*
 * Maps one DoorExitReaderInfo XML element to three optional values for XmlSerializer: a door id, a
 * main door number and a description. DoorExitReaderInfosDto holds these in its Items array.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Defines how XmlSerializer should serialize the DoorExitReaderInfoDto object.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorExitReaderInfo", IsNullable = false, Namespace = "")]
    public class DoorExitReaderInfoDto
    {
        [XmlElement(ElementName = "DoorId")]
        public int? DoorId { get; set; }

        [XmlElement(ElementName = "MainDoorNumber")]
        public int? MainDoorNumber { get; set; }

        [XmlElement(ElementName = "MainDoorDescription")]
        public string MainDoorDescription { get; set; }

        /// <summary>
        /// XmlSerializer finds each ShouldSerialize method by naming convention. When the method
        /// returns false, the element is left out, so an unset id, number or description is omitted
        /// rather than written empty.
        /// </summary>
        public bool ShouldSerializeDoorId()
        {
            return DoorId.HasValue;
        }

        public bool ShouldSerializeMainDoorNumber()
        {
            return MainDoorNumber.HasValue;
        }

        public bool ShouldSerializeMainDoorDescription()
        {
            return MainDoorDescription != null;
        }
    }
}
