using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// The labels of the card information fields, one item per field.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CardInfoLabels", IsNullable = false, Namespace = "")]
    public class CardInfoLabelsDto
    {
        [XmlElement(ElementName = "CardInfoLabel")]
        public CardInfoLabelDto[] Items { get; set; }
    }

    public class CardInfoLabelDto
    {
        [XmlElement(ElementName = "CardInfoID")]
        public int CardInfoId { get; set; }

        [XmlElement(ElementName = "Label")]
        public string Label { get; set; }
    }
}
