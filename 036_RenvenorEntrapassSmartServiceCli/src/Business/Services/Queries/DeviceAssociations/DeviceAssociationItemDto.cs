/*
 * XML shape of one entry in a device association's DeviceAssociationItems list; its root element
 * is named DeviceAssociationItemModel when it is read or written on its own.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.DeviceAssociations
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DeviceAssociationItemModel", IsNullable = false)]
    public class DeviceAssociationItemDto
    {
        [XmlElement(ElementName = "ItemID")]
        public int Id { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Object ids are kept as strings, not parsed to numbers.
        /// </summary>
        [XmlElement(ElementName = "ObjectID")]
        public string ObjectId { get; set; }

        [XmlElement(ElementName = "SubObjectID")]
        public string SubObjectId { get; set; }

        [XmlElement(ElementName = "CommissioningState")]
        public string CommissioningState { get; set; }
    }
}
