/*
 * Holds one row of keyed items read from XML and offers lookup and update by key. An item is found
 * by its first Key entry, and its first Value entry holds the text.
 */
namespace Renvenor.Entrapass.SmartService.Entities
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Linq;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("SmartLinkDataRow", IsNullable = false)]
    public class SmartLinkDataRowDTO
    {

        private Item[] itemsField = new Item[0];

        [System.Xml.Serialization.XmlElementAttribute("item", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Item[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        public string GetItemValue(string key)
        {
            // Matches the first key entry with case-sensitive ordinal comparison; with duplicate
            // keys the first item wins, and an item with an empty Key array makes the lookup
            // throw.
            var item = Items.FirstOrDefault(i => i.Key[0] == key);

            return item == null ? null : item.Value[0].Value;
        }

        [Obsolete("A utiliser que dans les wrapers permetant la modification (Par défaut un SmartLinkDataRow sert à la lecture).")]
        public void SetItemValue(string key, string value)
        {
            // Unlike GetItemValue, SingleOrDefault throws if two items share the key.
            var item = Items.SingleOrDefault(i => i.Key[0] == key);

            if (item == null)
            {
                item = new Item {Key = new [] {key}};

                // Arrays cannot grow, so the items are copied to a list, extended and copied back;
                // keys A,B become A,B,C.
                var items = Items.ToList();
                items.Add(item);
                Items = items.ToArray();
            }

            // Earlier values are replaced by a single entry, so GetItemValue then returns exactly
            // this value.
            item.Value = new []{new SmartLinkDataValue {Value = value}};
        }
    }
}
