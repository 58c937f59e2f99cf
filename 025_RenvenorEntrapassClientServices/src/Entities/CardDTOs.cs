/*
 * Card-related XML shapes: search hits, badge images, a card's per-slot details and history,
 * mobile-credential service data, and empty root-only wrappers. A plain element property reads one
 * child. XmlArray with XmlArrayItem reads a wrapper element holding repeated items, while a bare
 * XmlElement array reads items repeated directly under the parent. All values stay as the server's
 * text, except the badge buffers, which XmlSerializer decodes from base64.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    [XmlRoot("GlobalFindCards")]
    public class GlobalFindCardsDTO : IRestResponse
    {
        /// <summary>
        /// Each GlobalFindCard element directly under GlobalFindCards is one hit; there is no
        /// wrapper element.
        /// </summary>
        [XmlElement("GlobalFindCard")]
        public GlobalFindCardDTO[] Items { get; set; }
    }

    /// <summary>
    /// This XmlRoot applies only when the type is the document's root. As an Items entry, the
    /// element name comes from the wrapper's XmlElement.
    /// </summary>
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

    /// <summary>
    /// Matches an AllCardInfoList root and keeps none of its content.
    /// </summary>
    [XmlRoot("AllCardInfoList")]
    public class AllCardInfoListDTO : IRestResponse
    {
    }

    [XmlRoot("CardBadge")]
    public class CardBadgeDTO : IRestResponse
    {
        /// <summary>
        /// The badge's sides as BMP images (base64 in the body), with each side's orientation.
        /// </summary>
        [XmlElement("BadgeFrontOrientation")]
        public string BadgeFrontOrientation { get; set; }

        [XmlElement("BadgeBackOrientation")]
        public string BadgeBackOrientation { get; set; }

        /// <summary>
        /// Because this is a byte[] under XmlElement, XmlSerializer reads the element's text as
        /// base64 and yields the raw bytes. If the element is absent, the property stays null.
        /// </summary>
        [XmlElement("BadgeFrontImageBuffer")]
        public byte[] BadgeFrontImageBuffer { get; set; }

        [XmlElement("BadgeBackImageBuffer")]
        public byte[] BadgeBackImageBuffer { get; set; }
    }

    /// <summary>
    /// The root is CardRelatedInfo, in the singular, though the class name is plural; only the root
    /// name is matched.
    /// </summary>
    [XmlRoot("CardRelatedInfo")]
    public class CardRelatedInfosDTO : IRestResponse
    {
        /// <summary>
        /// CardID identifies the card this reply describes.
        /// </summary>
        [XmlElement("CardID")]
        public string CardID { get; set; }

        /// <summary>
        /// The card's five numbers; each slot's display flag, end date, trace and state share its digit.
        /// </summary>
        [XmlElement("CardNumber1")]
        public string CardNumber1 { get; set; }

        [XmlElement("CardNumber2")]
        public string CardNumber2 { get; set; }

        [XmlElement("CardNumber3")]
        public string CardNumber3 { get; set; }

        [XmlElement("CardNumber4")]
        public string CardNumber4 { get; set; }

        [XmlElement("CardNumber5")]
        public string CardNumber5 { get; set; }

        [XmlElement("DisplayCardNumber1")]
        public string DisplayCardNumber1 { get; set; }

        [XmlElement("DisplayCardNumber2")]
        public string DisplayCardNumber2 { get; set; }

        [XmlElement("DisplayCardNumber3")]
        public string DisplayCardNumber3 { get; set; }

        [XmlElement("DisplayCardNumber4")]
        public string DisplayCardNumber4 { get; set; }

        [XmlElement("DisplayCardNumber5")]
        public string DisplayCardNumber5 { get; set; }

        /// <summary>
        /// The dates and flags in the slots stay strings, so nothing is parsed or checked on
        /// reading. A malformed value reaches callers exactly as sent.
        /// </summary>
        [XmlElement("UsingEndDate1")]
        public string UsingEndDate1 { get; set; }

        [XmlElement("UsingEndDate2")]
        public string UsingEndDate2 { get; set; }

        [XmlElement("UsingEndDate3")]
        public string UsingEndDate3 { get; set; }

        [XmlElement("UsingEndDate4")]
        public string UsingEndDate4 { get; set; }

        [XmlElement("UsingEndDate5")]
        public string UsingEndDate5 { get; set; }

        [XmlElement("EndDate1")]
        public string EndDate1 { get; set; }

        [XmlElement("EndDate2")]
        public string EndDate2 { get; set; }

        [XmlElement("EndDate3")]
        public string EndDate3 { get; set; }

        [XmlElement("EndDate4")]
        public string EndDate4 { get; set; }

        [XmlElement("EndDate5")]
        public string EndDate5 { get; set; }

        [XmlElement("Trace1")]
        public string Trace1 { get; set; }

        [XmlElement("Trace2")]
        public string Trace2 { get; set; }

        [XmlElement("Trace3")]
        public string Trace3 { get; set; }

        [XmlElement("Trace4")]
        public string Trace4 { get; set; }

        [XmlElement("Trace5")]
        public string Trace5 { get; set; }

        [XmlElement("CardState1")]
        public string CardState1 { get; set; }

        [XmlElement("CardState2")]
        public string CardState2 { get; set; }

        [XmlElement("CardState3")]
        public string CardState3 { get; set; }

        [XmlElement("CardState4")]
        public string CardState4 { get; set; }

        [XmlElement("CardState5")]
        public string CardState5 { get; set; }

        /// <summary>
        /// The badge layout of the card, when it has one.
        /// </summary>
        [XmlElement("Badging")]
        public string Badging { get; set; }

        [XmlElement("PrintCardState")]
        public string PrintCardState { get; set; }

        /// <summary>
        /// The holder's picture, small (base64).
        /// </summary>
        [XmlElement("CardThumbnail")]
        public string CardThumbnail { get; set; }

        /// <summary>
        /// Unlike the bare arrays above, the transactions sit inside a CardTransactions wrapper,
        /// one CardTransaction element each.
        /// </summary>
        [XmlArray("CardTransactions")]
        [XmlArrayItem("CardTransaction")]
        public CardTransactionDTO[] CardTransactions { get; set; }
    }

    /// <summary>
    /// One event of a card's history, as the server's text.
    /// </summary>
    public class CardTransactionDTO
    {
        [XmlElement("Description")]
        public string Description { get; set; }

        /// <summary>
        /// The date stays the server's text; no format is assumed here.
        /// </summary>
        [XmlElement("TransactionDate")]
        public string TransactionDate { get; set; }
    }

    [XmlRoot("HIDServiceInformation")]
    public class HidServiceInformationDto : IRestResponse
    {
        /// <summary>
        /// The property is CardId but the element is CardID. The attribute's name is what gets
        /// matched, case-sensitively.
        /// </summary>
        [XmlElement("CardID")]
        public string CardId { get; set; }

        [XmlElement("HIDMobileAccess")]
        public HidMobileAccessDto HidMobileAccess { get; set; }
    }

    public class HidMobileAccessDto
    {
        /// <summary>
        /// A PartNumberList wrapper holds the PartNumber items.
        /// </summary>
        [XmlArray("PartNumberList")]
        [XmlArrayItem("PartNumber")]
        public PartNumberDto[] PartNumberList { get; set; }

        /// <summary>
        /// User data nests several levels down: the root, then HIDMobileAccess, then
        /// HIDUserInformation, and under that UserInfo and the two lists.
        /// </summary>
        [XmlElement("HIDUserInformation")]
        public HidUserInformationDto HidUserInformation { get; set; }
    }

    public class PartNumberDto
    {
        [XmlElement("PartNumberName")]
        public string PartNumberName { get; set; }

        /// <summary>
        /// The quantity stays text; callers must parse it to get a count.
        /// </summary>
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
        /// <summary>
        /// The element ID maps to the property Id; CredentialContainerDto does the same.
        /// </summary>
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

    /// <summary>
    /// Matches a Barcodes root and keeps none of its content.
    /// </summary>
    [XmlRoot("Barcodes")]
    public class BarcodesDTO : IRestResponse
    {
    }
}
