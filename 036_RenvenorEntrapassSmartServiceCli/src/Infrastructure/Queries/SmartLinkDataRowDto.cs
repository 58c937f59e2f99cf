/*
 * XML shape for one SmartLinkDataRow: a list of item entries with lookups by key.
 */
using System.Xml.Serialization;
using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true), XmlRoot(ElementName = "SmartLinkDataRow", IsNullable = false)]
    public class SmartLinkDataRowDto
    {
        [XmlElement(ElementName = "item")]
        public ItemDto[] Items { get; set; }

        /// <summary>
        /// Matches on each item's first key and returns the text of its first value. A null Items
        /// list or a key with no match gives null, while GetItemValueOrDefault returns the default
        /// instead.
        /// </summary>
        public string GetItemValue(string key)
        {
            var item = Items?.FirstOrDefault(i => i.Key[0] == key);

            return item?.Values[0].Value;
        }

        public string GetItemValueOrDefault(string key, string defaultValue)
        {
            var item = Items?.FirstOrDefault(i => i.Key[0] == key);

            return item == null ? defaultValue : item.Values[0].Value;
        }
    }
}
