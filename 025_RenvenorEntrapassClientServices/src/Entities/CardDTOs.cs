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

        [XmlElement("AccountID")]
        public string AccountID { get; set; }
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
        [XmlElement("CardID")]
        public string CardId { get; set; }

        [XmlElement("HIDMobileAccess")]
        public HidMobileAccessDto HidMobileAccess { get; set; }
    }

    public class HidMobileAccessDto
    {
        [XmlArray("PartNumberList")]
        [XmlArrayItem("PartNumber")]
        public PartNumberDto[] PartNumberList { get; set; }

        [XmlElement("HIDUserInformation")]
        public HidUserInformationDto HidUserInformation { get; set; }
    }

    public class PartNumberDto
    {
        [XmlElement("PartNumberName")]
        public string PartNumberName { get; set; }

        [XmlElement("AvailableQty")]
        public string AvailableQty { get; set; }
    }

    public class HidUserInformationDto
    {
        [XmlElement("UserInfo")]
        public HidUserInfoDto UserInfo { get; set; }

        [XmlArray("UserInvitationList")]
        [XmlArrayItem("UserInvitation")]
        public UserInvitationDto[] UserInvitationList { get; set; }

        [XmlArray("CredentialContainerList")]
        [XmlArrayItem("CredentialContainer")]
        public CredentialContainerDto[] CredentialContainerList { get; set; }
    }

    public class HidUserInfoDto
    {
        [XmlElement("ID")]
        public string Id { get; set; }
    }

    public class UserInvitationDto
    {
        [XmlElement("InvitationCode")]
        public string InvitationCode { get; set; }
    }

    public class CredentialContainerDto
    {
        [XmlElement("ID")]
        public string Id { get; set; }
    }

    [XmlRoot("Barcodes")]
    public class BarcodesDTO : IRestResponse
    {
    }
}
