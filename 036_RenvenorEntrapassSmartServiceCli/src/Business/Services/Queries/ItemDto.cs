/*
 * Describes an XML item holding a wrapped key array and a wrapped value array, and folds a
 * sequence of items into a string dictionary keyed by each item's first key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "item", IsNullable = false)]
    public class ItemDto
    {
        [XmlArray(ElementName = "key")]
        [XmlArrayItem(ElementName = "string")]
        public string[] Key { get; set; }

        [XmlIgnore]
        public string UniqueKey => Key.FirstOrDefault();

        [XmlArray(ElementName = "value")]
        [XmlArrayItem(ElementName = "SmartLinkDataValue")]
        public SmartLinkDataValueDto[] Values { get; set; }

        [XmlIgnore]
        public SmartLinkDataValueDto UniqueValue => Values.FirstOrDefault();
    }

    public static class ItemDtoExtensions
    {
        public static IDictionary<string, string> ToDictionary(this IEnumerable<ItemDto> items)
        {
            var dictionary = new Dictionary<string, string>();
            foreach (var item in items)
            {
                var key = item.UniqueKey;
                // Items whose first key is missing are skipped rather than added under a null key.
                if (key != null)
                {
                    // Add throws on a repeated key, so two items with the same first key make the
                    // whole conversion fail; an empty Values array stores null, and UniqueValue
                    // needs Values non-null.
                    dictionary.Add(key, item.UniqueValue?.Value);
                }
            }
            return dictionary;
        }
    }
}
