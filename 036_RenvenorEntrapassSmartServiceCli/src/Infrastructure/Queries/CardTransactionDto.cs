/*
 * Maps one CardTransaction element, the kind listed inside CardRelatedInfoDto's CardTransactions
 * wrapper, carrying the event card, a description and the transaction date as raw strings.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CardTransaction", IsNullable = false, Namespace = "")]
    public class CardTransactionDto : DataComponentDto
    {
        [XmlElement(ElementName = "EventCard")]
        public string EventCard { get; set; }
        public bool ShouldSerializeEventCard()
        {
            return EventCard != null;
        }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }
        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

        /// <summary>
        /// The date stays a string, so sorting or comparing by time needs the caller to parse it
        /// first.
        /// </summary>
        [XmlElement(ElementName = "TransactionDate")]
        public string TransactionDate { get; set; }
        public bool ShouldSerializeTransactionDate()
        {
            return TransactionDate != null;
        }

    }
}
