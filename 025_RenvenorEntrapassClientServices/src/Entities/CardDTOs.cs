using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    [XmlRoot("GlobalFindCards")]
    public class GlobalFindCardsDTO : IRestResponse
    {
        [XmlElement("GlobalFindCard")]
        public GlobalFindCardDTO[] Items { get; set; }
    }

    [XmlRoot("GlobalFindCard")]
    public class GlobalFindCardDTO
    {
        [XmlElement("PKData")]
        public string PKData { get; set; }

        [XmlElement("CardNumber")]
        public string CardNumber { get; set; }

        [XmlElement("UserName")]
        public string UserName { get; set; }

        [XmlElement("CardState")]
        public string CardState { get; set; }

        [XmlElement("Description")]
        public string Description { get; set; }

        [XmlElement("CardInfo")]
        public string CardInfo { get; set; }
    }

    [XmlRoot("AllCardInfoList")]
    public class AllCardInfoListDTO : IRestResponse
    {
    }

    [XmlRoot("CardBadge")]
    public class CardBadgeDTO : IRestResponse
    {
    }

    [XmlRoot("CardRelatedInfo")]
    public class CardRelatedInfosDTO : IRestResponse
    {
    }

    [XmlRoot("HIDServiceInformation")]
    public class HidServiceInformationDto : IRestResponse
    {
    }

    [XmlRoot("Barcodes")]
    public class BarcodesDTO : IRestResponse
    {
    }
}
