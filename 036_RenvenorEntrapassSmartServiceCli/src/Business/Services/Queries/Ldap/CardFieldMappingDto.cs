/*
 * Describes the XML form of a CardFieldMapping element for XmlSerializer, with one child element
 * per card field. Every property is a string, including those whose CardDto counterparts are
 * flags, dates or counts, so each element's text is copied without parsing or checking. A property
 * left null is omitted from the output, and an element absent from the input leaves its property
 * null. The field set broadly follows CardDto, but several element names differ, so values cannot
 * be moved between the two classes by matching names.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap
{
    /// <summary>
    /// The root is read and written as CardFieldMapping. Changing ElementName changes the XML, but
    /// renaming the class does not.
    /// </summary>
    [XmlRoot(ElementName = "CardFieldMapping", Namespace = "")]
    public class CardFieldMappingDto
    {
        /// <summary>
        /// Slot 1's state comes first, while the rest of slot 1's fields sit at the end of the
        /// class. Slots 2 to 5 each keep their number, display, end-date flag, end date, trace and
        /// state together.
        /// </summary>
        [XmlElement("CardState1")]
        public string CardState1 { get; set; }

        [XmlElement("CardNumber2")]
        public string CardNumber2 { get; set; }

        [XmlElement("DisplayCardNumber2")]
        public string DisplayCardNumber2 { get; set; }

        [XmlElement("UsingEndDate2")]
        public string UsingEndDate2 { get; set; }

        [XmlElement("EndDate2")]
        public string EndDate2 { get; set; }

        [XmlElement("Trace2")]
        public string Trace2 { get; set; }

        [XmlElement("CardState2")]
        public string CardState2 { get; set; }

        [XmlElement("CardNumber3")]
        public string CardNumber3 { get; set; }

        [XmlElement("DisplayCardNumber3")]
        public string DisplayCardNumber3 { get; set; }

        [XmlElement("UsingEndDate3")]
        public string UsingEndDate3 { get; set; }

        [XmlElement("EndDate3")]
        public string EndDate3 { get; set; }

        [XmlElement("Trace3")]
        public string Trace3 { get; set; }

        [XmlElement("CardState3")]
        public string CardState3 { get; set; }

        [XmlElement("CardNumber4")]
        public string CardNumber4 { get; set; }

        [XmlElement("DisplayCardNumber4")]
        public string DisplayCardNumber4 { get; set; }

        [XmlElement("UsingEndDate4")]
        public string UsingEndDate4 { get; set; }

        [XmlElement("EndDate4")]
        public string EndDate4 { get; set; }

        [XmlElement("Trace4")]
        public string Trace4 { get; set; }

        [XmlElement("CardState4")]
        public string CardState4 { get; set; }

        [XmlElement("CardNumber5")]
        public string CardNumber5 { get; set; }

        [XmlElement("DisplayCardNumber5")]
        public string DisplayCardNumber5 { get; set; }

        [XmlElement("UsingEndDate5")]
        public string UsingEndDate5 { get; set; }

        [XmlElement("EndDate5")]
        public string EndDate5 { get; set; }

        [XmlElement("Trace5")]
        public string Trace5 { get; set; }

        [XmlElement("CardState5")]
        public string CardState5 { get; set; }

        /// <summary>
        /// CardAccessGroup is text here, whereas CardDto holds it as a nullable int. CardDto also
        /// carries access-level lists that have no counterpart in this class.
        /// </summary>
        [XmlElement("CardAccessGroup")]
        public string CardAccessGroup { get; set; }

        [XmlElement("CardFilter")]
        public string CardFilter { get; set; }

        /// <summary>
        /// The element is PriviledgedOperation, whereas CardDto uses PriviledgeOperation. Both must
        /// stay as written, since each class matches its own element name exactly.
        /// </summary>
        [XmlElement("PriviledgedOperation")]
        public string PriviledgedOperation { get; set; }

        [XmlElement("SupervisorLevel")]
        public string SupervisorLevel { get; set; }

        [XmlElement("DeleteOnExpired")]
        public string DeleteOnExpired { get; set; }

        [XmlElement("WaitForKeypad")]
        public string WaitForKeypad { get; set; }

        [XmlElement("Nip")]
        public string Nip { get; set; }

        [XmlElement("CardState")]
        public string CardState { get; set; }

        [XmlElement("DisablePassback")]
        public string DisablePassback { get; set; }

        /// <summary>
        /// ExtendedAccessDelay has no element of the same name in CardDto, which uses
        /// ExtendedDelay.
        /// </summary>
        [XmlElement("ExtendedAccessDelay")]
        public string ExtendedAccessDelay { get; set; }

        [XmlElement("MultiSwipe")]
        public string MultiSwipe { get; set; }

        /// <summary>
        /// Picture, BadgeLayout, EnableUsageRestriction and ManualOperationMode have no element of
        /// the same name in CardDto.
        /// </summary>
        [XmlElement("Picture")]
        public string Picture { get; set; }

        [XmlElement("BadgeLayout")]
        public string BadgeLayout { get; set; }

        /// <summary>
        /// The properties are BarCode and BarCodeValue while the elements are Barcode and
        /// BarcodeValue, the reverse of CardDto's casing. Only the attribute strings matter to the
        /// serializer.
        /// </summary>
        [XmlElement("Barcode")]
        public string BarCode { get; set; }

        [XmlElement("BarcodeValue")]
        public string BarCodeValue { get; set; }

        [XmlElement("EnableUsageRestriction")]
        public string EnableUsageRestriction { get; set; }

        [XmlElement("CardCountValue")]
        public string CardCountValue { get; set; }

        [XmlElement("ManualOperationMode")]
        public string ManualOperationMode { get; set; }

        [XmlElement("Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// CardInfo1 to CardInfo40 share their element names with CardDto's, one string each.
        /// </summary>
        [XmlElement("CardInfo1")]
        public string CardInfo1 { get; set; }

        [XmlElement("CardInfo2")]
        public string CardInfo2 { get; set; }

        [XmlElement("CardInfo3")]
        public string CardInfo3 { get; set; }

        [XmlElement("CardInfo4")]
        public string CardInfo4 { get; set; }

        [XmlElement("CardInfo5")]
        public string CardInfo5 { get; set; }

        [XmlElement("CardInfo6")]
        public string CardInfo6 { get; set; }

        [XmlElement("CardInfo7")]
        public string CardInfo7 { get; set; }

        [XmlElement("CardInfo8")]
        public string CardInfo8 { get; set; }

        [XmlElement("CardInfo9")]
        public string CardInfo9 { get; set; }

        [XmlElement("CardInfo10")]
        public string CardInfo10 { get; set; }

        [XmlElement("CardInfo11")]
        public string CardInfo11 { get; set; }

        [XmlElement("CardInfo12")]
        public string CardInfo12 { get; set; }

        [XmlElement("CardInfo13")]
        public string CardInfo13 { get; set; }

        [XmlElement("CardInfo14")]
        public string CardInfo14 { get; set; }

        [XmlElement("CardInfo15")]
        public string CardInfo15 { get; set; }

        [XmlElement("CardInfo16")]
        public string CardInfo16 { get; set; }

        [XmlElement("CardInfo17")]
        public string CardInfo17 { get; set; }

        [XmlElement("CardInfo18")]
        public string CardInfo18 { get; set; }

        [XmlElement("CardInfo19")]
        public string CardInfo19 { get; set; }

        [XmlElement("CardInfo20")]
        public string CardInfo20 { get; set; }

        [XmlElement("CardInfo21")]
        public string CardInfo21 { get; set; }

        [XmlElement("CardInfo22")]
        public string CardInfo22 { get; set; }

        [XmlElement("CardInfo23")]
        public string CardInfo23 { get; set; }

        [XmlElement("CardInfo24")]
        public string CardInfo24 { get; set; }

        [XmlElement("CardInfo25")]
        public string CardInfo25 { get; set; }

        [XmlElement("CardInfo26")]
        public string CardInfo26 { get; set; }

        [XmlElement("CardInfo27")]
        public string CardInfo27 { get; set; }

        [XmlElement("CardInfo28")]
        public string CardInfo28 { get; set; }

        [XmlElement("CardInfo29")]
        public string CardInfo29 { get; set; }

        [XmlElement("CardInfo30")]
        public string CardInfo30 { get; set; }

        [XmlElement("CardInfo31")]
        public string CardInfo31 { get; set; }

        [XmlElement("CardInfo32")]
        public string CardInfo32 { get; set; }

        [XmlElement("CardInfo33")]
        public string CardInfo33 { get; set; }

        [XmlElement("CardInfo34")]
        public string CardInfo34 { get; set; }

        [XmlElement("CardInfo35")]
        public string CardInfo35 { get; set; }

        [XmlElement("CardInfo36")]
        public string CardInfo36 { get; set; }

        [XmlElement("CardInfo37")]
        public string CardInfo37 { get; set; }

        [XmlElement("CardInfo38")]
        public string CardInfo38 { get; set; }

        [XmlElement("CardInfo39")]
        public string CardInfo39 { get; set; }

        [XmlElement("CardInfo40")]
        public string CardInfo40 { get; set; }

        /// <summary>
        /// UserName matches CardDto, but CardEmail and FkCardType have no counterpart there by
        /// name; CardDto uses Email and CardType.
        /// </summary>
        [XmlElement("UserName")]
        public string UserName { get; set; }

        [XmlElement("CardEmail")]
        public string CardEmail { get; set; }

        [XmlElement("FkCardType")]
        public string FkCardType { get; set; }

        /// <summary>
        /// The card-wide dates and the end-date flag are text here too, so a date in the element
        /// keeps whatever format it arrives in.
        /// </summary>
        [XmlElement("StartDate")]
        public string StartDate { get; set; }

        [XmlElement("UsingEndDate")]
        public string UsingEndDate { get; set; }

        [XmlElement("EndDate")]
        public string EndDate { get; set; }

        /// <summary>
        /// Slot 1's number, display, end-date and trace fields come last in the class, apart from
        /// CardState1 at the top.
        /// </summary>
        [XmlElement("CardNumber1")]
        public string CardNumber1 { get; set; }

        [XmlElement("DisplayCardNumber1")]
        public string DisplayCardNumber1 { get; set; }

        [XmlElement("UsingEndDate1")]
        public string UsingEndDate1 { get; set; }

        [XmlElement("EndDate1")]
        public string EndDate1 { get; set; }

        [XmlElement("Trace1")]
        public string Trace1 { get; set; }
    }
}
