/*
 * Maps a PartNumber XML record, plus the PartNumberList wrapper whose PartNumber children fill
 * Items one per entry.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PartNumber", IsNullable = false, Namespace = "")]
    public class PartNumberDto
    {
        [XmlElement(ElementName = "ID")]
        public string ID { get; set; }

        [XmlElement(ElementName = "PartNumberName")]
        public string PartNumberName { get; set; }

        [XmlElement(ElementName = "FriendlyName")]
        public string FriendlyName { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Nullable, so a missing AvailableQty stays null instead of reading as 0.
        /// </summary>
        [XmlElement(ElementName = "AvailableQty")]
        public int? AvailableQty { get; set; }

        [XmlElement(ElementName = "CardFormat")]
        public string CardFormat { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PartNumberList", IsNullable = false, Namespace = "")]
    public class PartNumberListDto
    {
        [XmlElement(ElementName = "PartNumber", IsNullable = false, Namespace = "")]
        public PartNumberDto[] Items { get; set; }
    }
}
