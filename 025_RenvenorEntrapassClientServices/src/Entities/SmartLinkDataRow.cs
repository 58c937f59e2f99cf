using System.Linq;
using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    /// <summary>
    /// One row of a generic list: key and value pairs.
    /// </summary>
    [XmlRoot("SmartLinkDataRow")]
    public class SmartLinkDataRow : IRestResponse
    {
        [XmlElement("item")]
        public Item[] Items { get; set; } = new Item[0];

        /// <summary>
        /// Null when the row has no such key.
        /// </summary>
        public string GetItemValue(string key)
        {
            var item = Items.FirstOrDefault(i => i.Key[0] == key);
            return item == null ? null : item.Value[0].Value;
        }
    }

    public class Item
    {
        [XmlArray("key")]
        [XmlArrayItem("string")]
        public string[] Key { get; set; }

        [XmlArray("value")]
        [XmlArrayItem("SmartLinkDataValue")]
        public SmartLinkDataValue[] Value { get; set; }
    }

    public class SmartLinkDataValue
    {
        [XmlElement("Value")]
        public string Value { get; set; }
    }
}
