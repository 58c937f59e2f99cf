/*
 * One key/value entry of an XML dictionary: key is a list of string elements and value is a list
 * of SmartLinkDataValue elements.
 */
using System.Xml.Serialization;
using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true), XmlRoot(ElementName = "item", IsNullable = false)]
    public class ItemDto
    {
        [XmlArray(ElementName = "key"), XmlArrayItem(ElementName = "string")]
        public string[] Key { get; set; }

        /// <summary>
        /// Not serialized; it returns the first key, or null when the key list is empty.
        /// </summary>
        [XmlIgnore]
        public string UniqueKey => Key.FirstOrDefault();

        [XmlArray(ElementName = "value"), XmlArrayItem(ElementName = "SmartLinkDataValue")]
        public SmartLinkDataValueDto[] Values { get; set; }

        [XmlIgnore]
        public SmartLinkDataValueDto UniqueValue => Values.FirstOrDefault();
    }
}
