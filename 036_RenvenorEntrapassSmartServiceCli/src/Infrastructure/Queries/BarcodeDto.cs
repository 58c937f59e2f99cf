/*
 * XML shape of one Barcode element, extending DataComponentDto, with an optional text Value and
 * Description.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Barcode", Namespace = "", IsNullable = false)]
    public class BarcodeDto : DataComponentDto
    {
        [XmlElement(ElementName = "Value")]
        public string Value
        {
            get; set;
        }
        /// <summary>
        /// Returning false when Value is null makes XmlSerializer leave the element out.
        /// </summary>
        public bool ShouldSerializeValue()
        {
            return this.Value != null;
        }

        [XmlElement(ElementName = "Description")]
        public string Description
        {
            get; set;
        }
        /// <summary>
        /// Likewise, a null Description is not written.
        /// </summary>
        public bool ShouldSerializeDescription()
        {
            return this.Description != null;
        }
    }
}
