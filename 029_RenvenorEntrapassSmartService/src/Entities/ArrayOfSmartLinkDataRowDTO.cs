/*
 * Declares XML shapes for SmartLink data. Item pairs a key list of string elements with a value
 * list of SmartLinkDataValue elements. ArrayOfSmartLinkDataRowDTO holds SmartLinkDataRow elements
 * in an array that is never null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Entities
{
    [XmlRoot(ElementName = "item", IsNullable = false)]
    [XmlType(AnonymousType = true)]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "These are actually data strucures / entities")]
    public class Item
    {
        /// <summary>
        /// XmlArray adds a wrapper element, so key contains one string child for each entry in Key.
        /// </summary>
        [XmlArray(ElementName = "key", Form = XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "string", Form = XmlSchemaForm.Unqualified)]
        public string[] Key { get; set; }

        [XmlArray(ElementName = "value", Form = XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "SmartLinkDataValue", Form = XmlSchemaForm.Unqualified)]
        public SmartLinkDataValue[] Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfSmartLinkDataRow", IsNullable = false)]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "These are actually data strucures / entities")]
    public class ArrayOfSmartLinkDataRowDTO
    {
        /// <summary>
        /// The array starts empty, so an ArrayOfSmartLinkDataRow with no rows gives Items.Length 0
        /// instead of null.
        /// </summary>
        private SmartLinkDataRowDTO[] items = new SmartLinkDataRowDTO[0];

        [XmlElement(ElementName = "SmartLinkDataRow", Form = XmlSchemaForm.Unqualified)]
        public SmartLinkDataRowDTO[] Items
        {
            get
            {
                return items;
            }
            set 
            {
                // Null is turned into an empty array, so callers can loop over Items without a
                // null check.
                items = value ?? new SmartLinkDataRowDTO[0];
            }
        }
    }
}
