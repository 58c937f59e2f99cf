/*
 * Describes one SmartLinkDataRow of item elements, with lookup of a value by key and conversion of
 * the whole row to a dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SmartLinkDataRow", IsNullable = false)]
    public class SmartLinkDataRowDto
    {
        [XmlElement(ElementName = "item")]
        public ItemDto[] Items { get; set; }

        public string GetItemValue(string key)
        {
            // Only the first key string of each item is compared and the first match wins; an item
            // whose Key is null or empty throws.
            var item = Items?.FirstOrDefault(i => i.Key[0] == key);
            // Gives null when no item matched; a matched item with an empty Values array throws.
            return item?.Values[0].Value;
        }
    }

    public static class SmartLinkDataRowDtoExtensions
    {
        public static IDictionary<string, string> ToDictionary(this SmartLinkDataRowDto dto)
        {
            // A null DTO or null Items gives an empty dictionary.
            return dto?.Items?.ToDictionary()
                ?? new Dictionary<string, string>(0);
        }
    }
}
