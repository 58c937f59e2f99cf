/*
 * Maps one door's access levels to and from XML. The root AccessLevelDoor holds the door id, a
 * count, an optional elevator cab flag, and AccessLevelDoorItem entries inside an
 * AccessLevelDoorItems wrapper.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// The access levels of one door, as AccessLevelDoors reads and writes them.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "AccessLevelDoor", IsNullable = false, Namespace = "")]
    public class DoorAccessLevelDto
    {
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        [XmlElement(ElementName = "AccessLevelCount")]
        public int AccessLevelCount { get; set; }

        [XmlElement(ElementName = "ElevatorCab")]
        public BooleanXmlSerializable? ElevatorCab { get; set; }

        [XmlArray(ElementName = "AccessLevelDoorItems")]
        [XmlArrayItem(ElementName = "AccessLevelDoorItem")]
        public DoorAccessLevelItemDto[] DoorAccessLevelItems { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by its name; when ElevatorCab is null, the element is
        /// left out of the XML entirely.
        /// </summary>
        public bool ShouldSerializeElevatorCab() => ElevatorCab.HasValue;
    }

    public class DoorAccessLevelItemDto
    {
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        [XmlElement(ElementName = "AccessLevelID")]
        public int AccessLevelId { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Unlike ElevatorCab, these nullable ids have no ShouldSerialize method, so that rule
        /// never leaves them out when they are null.
        /// </summary>
        [XmlElement(ElementName = "ScheduleID")]
        public int? ScheduleId { get; set; }

        [XmlElement(ElementName = "FloorGroupID")]
        public int? FloorGroupId { get; set; }
    }
}
