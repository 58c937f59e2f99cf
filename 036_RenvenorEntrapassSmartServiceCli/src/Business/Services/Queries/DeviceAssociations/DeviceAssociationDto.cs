/*
 * XML shape of a device association, as read by the get query and sent by the add and update
 * queries; the update query takes its path id from Id.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.DeviceAssociations
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DeviceAssociation", IsNullable = false)]
    public class DeviceAssociationDto
    {
        /// <summary>
        /// Id is a plain int, so a missing ID element deserializes as 0, and an update built from
        /// such a DTO targets id 0.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        [XmlElement(ElementName = "Items")]
        public string Items { get; set; }

        [XmlElement(ElementName = "State")]
        public string State { get; set; }

        [XmlElement(ElementName = "CommissioningStateAsParent")]
        public string CommissioningStateAsParent { get; set; }

        [XmlArray(ElementName = "DeviceAssociationItems")]
        [XmlArrayItem(ElementName = "DeviceAssociationItem")]
        public DeviceAssociationItemDto[] DeviceAssociationItems { get; set; }
    }
}
