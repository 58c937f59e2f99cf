/*
 * Holds a list of labels: each CardNumberLabel child of the root CardNumberLabels element becomes
 * one entry in Items, with no extra wrapper element between them.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CardNumberLabels", IsNullable = false, Namespace = "")]
    public class CardNumberLabelsDto
    {
        [XmlElement(ElementName = "CardNumberLabel", IsNullable = false, Namespace = "")]
        public CardNumberLabelDto[] Items { get; set; }
    }
}
