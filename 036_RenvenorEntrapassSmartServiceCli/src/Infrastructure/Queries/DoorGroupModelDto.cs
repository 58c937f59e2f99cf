/*
 * XML body of a new door group. The names, gateway site id and AllValid are written as plain
 * string elements, and each door id in the list becomes an Item inside DoorGroupItems.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// XML shape of a door group that AddDoorGroupCommandQuery posts: names, owner, and the doors.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorGroup", IsNullable = false, Namespace = "")]
    public class DoorGroupModelDto
    {
        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        [XmlElement(ElementName = "GatewaySiteID")]
        public string GatewaySiteId { get; set; }

        /// <summary>
        /// Kept as a string, so whatever text the caller sets is sent as it is, with no boolean
        /// formatting.
        /// </summary>
        [XmlElement(ElementName = "AllValid")]
        public string AllValid { get; set; }

        [XmlArray(ElementName = "DoorGroupItems")]
        [XmlArrayItem(ElementName = "Item")]
        public List<string> DoorGroupItems { get; set; }
    }
}
