/*
 * Maps one CardNumberLabel XML element: a card number id, a Mandatory flag, and primary and
 * secondary names. The string members are dropped from the output when null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CardNumberLabel", IsNullable = false, Namespace = "")]
    public class CardNumberLabelDto : DataComponentDto
    {
        [XmlElement(ElementName = "CardNumberId")]
        public string CardNumberId { get; set; }
        public bool ShouldSerializeCardNumberId()
        {
            return CardNumberId != null;
        }

        /// <summary>
        /// Mandatory has no ShouldSerialize companion, so whether it is written follows
        /// XmlSerializer's default rules rather than a null check here.
        /// </summary>
        [XmlElement(ElementName = "Mandatory")]
        public BooleanXmlSerializable Mandatory { get; set; }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }
        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }
        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

    }
}
