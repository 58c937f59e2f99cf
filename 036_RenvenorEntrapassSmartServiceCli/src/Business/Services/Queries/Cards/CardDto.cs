/*
 * Describes the XML form of one card record for XmlSerializer. The root element is Card, and each
 * property is bound to a child element by its XmlElement or XmlArray name. A record has five
 * numbered card-number slots, each with its own display, end-date, trace and state values.
 * Alongside them are card-wide dates, state, counters, badge and directory values, forty free
 * CardInfo text fields and three nested lists. Apart from Id and State, every value is a reference
 * type or a nullable value type, so a property left unset can be told apart from one set to a
 * default.
 */
using System.Collections.Generic;
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards
{
    /// <summary>
    /// The root element is written and read as Card. Renaming the class leaves the XML alone, but
    /// changing ElementName changes what the serializer writes and expects.
    /// </summary>
    [XmlRoot(ElementName = "Card", Namespace = "")]
    public class CardDto
    {
        /// <summary>
        /// The slot card numbers are plain strings, so their text passes through the serializer
        /// unchanged, leading zeros included.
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

        /// <summary>
        /// The display, end-date, trace and state values of each slot pair with the CardNumber of
        /// the same digit only by naming; nothing in this class ties them together.
        /// </summary>
        [XmlElement("DisplayCardNumber1")]
        public BooleanXmlSerializable? DisplayCardNumber1 { get; set; }

        [XmlElement("DisplayCardNumber2")]
        public BooleanXmlSerializable? DisplayCardNumber2 { get; set; }

        [XmlElement("DisplayCardNumber3")]
        public BooleanXmlSerializable? DisplayCardNumber3 { get; set; }

        [XmlElement("DisplayCardNumber4")]
        public BooleanXmlSerializable? DisplayCardNumber4 { get; set; }

        [XmlElement("DisplayCardNumber5")]
        public BooleanXmlSerializable? DisplayCardNumber5 { get; set; }

        [XmlElement("UsingEndDate1")]
        public BooleanXmlSerializable? UsingEndDate1 { get; set; }

        [XmlElement("UsingEndDate2")]
        public BooleanXmlSerializable? UsingEndDate2 { get; set; }

        [XmlElement("UsingEndDate3")]
        public BooleanXmlSerializable? UsingEndDate3 { get; set; }

        [XmlElement("UsingEndDate4")]
        public BooleanXmlSerializable? UsingEndDate4 { get; set; }

        [XmlElement("UsingEndDate5")]
        public BooleanXmlSerializable? UsingEndDate5 { get; set; }

        /// <summary>
        /// DateTime? values are written and parsed in the xs:dateTime form XmlSerializer uses for
        /// DateTime. By contrast, CreationDate and LastModificationDate further down stay plain
        /// text.
        /// </summary>
        [XmlElement("EndDate1")]
        public DateTime? EndDate1 { get; set; }

        [XmlElement("EndDate2")]
        public DateTime? EndDate2 { get; set; }

        [XmlElement("EndDate3")]
        public DateTime? EndDate3 { get; set; }

        [XmlElement("EndDate4")]
        public DateTime? EndDate4 { get; set; }

        [XmlElement("EndDate5")]
        public DateTime? EndDate5 { get; set; }

        [XmlElement("Trace1")]
        public BooleanXmlSerializable? Trace1 { get; set; }

        [XmlElement("Trace2")]
        public BooleanXmlSerializable? Trace2 { get; set; }

        [XmlElement("Trace3")]
        public BooleanXmlSerializable? Trace3 { get; set; }

        [XmlElement("Trace4")]
        public BooleanXmlSerializable? Trace4 { get; set; }

        [XmlElement("Trace5")]
        public BooleanXmlSerializable? Trace5 { get; set; }

        /// <summary>
        /// Per-slot states use CardNumberStates, a different type from the CardStateType of the
        /// card-wide CardState.
        /// </summary>
        [XmlElement("CardState1")]
        public CardNumberStates? CardState1 { get; set; }

        [XmlElement("CardState2")]
        public CardNumberStates? CardState2 { get; set; }

        [XmlElement("CardState3")]
        public CardNumberStates? CardState3 { get; set; }

        [XmlElement("CardState4")]
        public CardNumberStates? CardState4 { get; set; }

        [XmlElement("CardState5")]
        public CardNumberStates? CardState5 { get; set; }

        /// <summary>
        /// The picture and signature versions are text, while PictureDefined and SignatureDefined
        /// hold the matching flags.
        /// </summary>
        [XmlElement("PictureVersion")]
        public string PictureVersion { get; set; }

        [XmlElement("PictureDefined")]
        public BooleanXmlSerializable? PictureDefined { get; set; }

        [XmlElement("SignatureDefined")]
        public BooleanXmlSerializable? SignatureDefined { get; set; }

        [XmlElement("PrintCardState")]
        public PrintCardStateType? PrintCardState { get; set; }

        [XmlElement("UsingCardCount")]
        public BooleanXmlSerializable? UsingCardCount { get; set; }

        [XmlElement("UsingCardReach")]
        public BooleanXmlSerializable? UsingCardReach { get; set; }

        [XmlElement("CardCountUpdate")]
        public BooleanXmlSerializable? CardCountUpdate { get; set; }

        /// <summary>
        /// The counters are nullable ints, so an absent element leaves them null rather than 0.
        /// </summary>
        [XmlElement("CardCountValue")]
        public int? CardCountValue { get; set; }

        [XmlElement("CardCountReach")]
        public int? CardCountReach { get; set; }

        [XmlElement("CardCountReset")]
        public BooleanXmlSerializable? CardCountReset { get; set; }

        [XmlElement("ExpiredCardCount")]
        public BooleanXmlSerializable? ExpiredCardCount { get; set; }

        [XmlElement("ManualCardCount")]
        public BooleanXmlSerializable? ManualCardCount { get; set; }

        [XmlElement("MultiSwipe")]
        public BooleanXmlSerializable? MultiSwipe { get; set; }

        [XmlElement("UseSpecificBarcodeValue")]
        public string UseSpecificBarcodeValue { get; set; }

        /// <summary>
        /// The property is BarcodeValue but the element is BarCodeValue. XmlSerializer matches only
        /// the element name, so property names can change freely while the attribute strings
        /// cannot.
        /// </summary>
        [XmlElement("BarCodeValue")]
        public string BarcodeValue { get; set; }

        /// <summary>
        /// DeleteCardId and SaveAsCardId are bound to elements spelled DeleteCardID and
        /// SaveAsCardID.
        /// </summary>
        [XmlElement("DeleteCardID")]
        public int? DeleteCardId { get; set; }

        [XmlElement("SaveAsCardID")]
        public int? SaveAsCardId { get; set; }

        [XmlElement("SignatureVersion")]
        public string SignatureVersion { get; set; }

        [XmlElement("PropagateToTenant")]
        public PropagateToTenantFieldType? PropagateToTenant { get; set; }

        [XmlElement("PrintIssue")]
        public int? PrintIssue { get; set; }

        /// <summary>
        /// ActiveDirectoryID is a nullable int, while LDAPUniqueId, LDAPReference and the two
        /// mapping elements are text. The upper-case LDAP spelling in these element names must stay
        /// as written.
        /// </summary>
        [XmlElement("ActiveDirectoryID")]
        public int? ActiveDirectoryId { get; set; }

        [XmlElement("LDAPUniqueId")]
        public string LdapUniqueId { get; set; }

        [XmlElement("LDAPReference")]
        public string LdapReference { get; set; }

        [XmlElement("LdapFieldMapping1")]
        public string LdapFieldMapping1 { get; set; }

        [XmlElement("LdapFieldMapping2")]
        public string LdapFieldMapping2 { get; set; }

        [XmlElement("GoPass")]
        public BooleanXmlSerializable? GoPass { get; set; }

        [XmlElement("GoPassLanguage")]
        public string GoPassLanguage { get; set; }

        [XmlElement("Email")]
        public string Email { get; set; }

        [XmlElement("SendEmailNotification")]
        public BooleanXmlSerializable? SendEmailNotification { get; set; }

        /// <summary>
        /// The element name UpdateEncrytionKey is matched letter for letter, so it must keep its
        /// spelling. The same holds for PriviledgeOperation and BadgeNeedToBeActivate below.
        /// </summary>
        [XmlElement("UpdateEncrytionKey")]
        public BooleanXmlSerializable? UpdateEncrytionKey { get; set; }

        /// <summary>
        /// Id is a non-nullable int, so it is always written, as 0 when never set. A missing ID
        /// element also leaves it at 0 on reading.
        /// </summary>
        [XmlElement("ID")]
        public int Id { get; set; }

        /// <summary>
        /// State is also non-nullable, so it is always written, with its type's default value when
        /// never set.
        /// </summary>
        [XmlElement("State")]
        public StateType State { get; set; }

        [XmlElement("UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// CardNumber and ReplaceCardNumber are card-wide strings, separate from the five numbered
        /// slots above.
        /// </summary>
        [XmlElement("CardNumber")]
        public string CardNumber { get; set; }

        [XmlElement("ReplaceCardNumber")]
        public string ReplaceCardNumber { get; set; }

        /// <summary>
        /// CardInfo1 through CardInfo40 are free text fields whose element and property names
        /// match. Null ones are left out of the output.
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
        /// The card-wide StartDate, UsingEndDate and EndDate sit apart from the per-slot end dates
        /// above.
        /// </summary>
        [XmlElement("StartDate")]
        public DateTime? StartDate { get; set; }

        [XmlElement("UsingEndDate")]
        public BooleanXmlSerializable? UsingEndDate { get; set; }

        [XmlElement("EndDate")]
        public DateTime? EndDate { get; set; }

        [XmlElement("CardState")]
        public CardStateType? CardState { get; set; }

        [XmlElement("Trace")]
        public BooleanXmlSerializable? Trace { get; set; }

        [XmlElement("SupervisorLevel")]
        public string SupervisorLevel { get; set; }

        [XmlElement("WaitForKeypad")]
        public BooleanXmlSerializable? WaitForKeypad { get; set; }

        [XmlElement("Nip")]
        public string Nip { get; set; }

        [XmlElement("Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// CardAccessGroup is a single nullable int, separate from the CardAccessLevels list below.
        /// </summary>
        [XmlElement("CardAccessGroup")]
        public int? CardAccessGroup { get; set; }

        /// <summary>
        /// Each list is written as a wrapper element holding one item element per entry. A null
        /// list omits the wrapper, while an empty list writes the wrapper with no items.
        /// </summary>
        [XmlArray("CardAccessLevels"), XmlArrayItem("CardAccessLevel")]
        public List<CardAccessLevelDto> CardAccessLevels { get; set; }

        [XmlArray("CardUserIntrusions"), XmlArrayItem("CardUserIntrusion")]
        public List<CardUserIntrusionDto> CardUserIntrusions { get; set; }

        /// <summary>
        /// The CardSchedules wrapper holds items named CardDoorAccess, bound to CardDoorAccessDto,
        /// so neither the wrapper nor the item names match the property or type name.
        /// </summary>
        [XmlArray("CardSchedules"), XmlArrayItem("CardDoorAccess")]
        public List<CardDoorAccessDto> CardSchedules { get; set; }

        /// <summary>
        /// CardType and CardFilter are carried as text here.
        /// </summary>
        [XmlElement("CardType")]
        public string CardType { get; set; }

        [XmlElement("CardFilter")]
        public string CardFilter { get; set; }

        /// <summary>
        /// These are the badge request and activation flags. BadgeCredentialState is text and
        /// Badging is a nullable int.
        /// </summary>
        [XmlElement("BadgeCanBeRequested")]
        public BooleanXmlSerializable? BadgeCanBeRequested { get; set; }

        [XmlElement("BadgeNeedToBeActivate")]
        public BooleanXmlSerializable? BadgeNeedToBeActivate { get; set; }

        [XmlElement("BadgeRequest")]
        public BooleanXmlSerializable? BadgeRequest { get; set; }

        [XmlElement("BadgeActivate")]
        public BooleanXmlSerializable? BadgeActivate { get; set; }

        [XmlElement("BadgeCredentialState")]
        public string BadgeCredentialState { get; set; }

        [XmlElement("Badging")]
        public int? Badging { get; set; }

        [XmlElement("ExtendedDelay")]
        public BooleanXmlSerializable? ExtendedDelay { get; set; }

        [XmlElement("PriviledgeOperation")]
        public BooleanXmlSerializable? PriviledgeOperation { get; set; }

        /// <summary>
        /// CreationDate, LastModificationDate and ModificationCount are strings, so their text is
        /// neither parsed nor checked on the way in or out.
        /// </summary>
        [XmlElement("CreationDate")]
        public string CreationDate { get; set; }

        [XmlElement("LastModificationDate")]
        public string LastModificationDate { get; set; }

        [XmlElement("ModificationCount")]
        public string ModificationCount { get; set; }

        [XmlElement("DisablePassback")]
        public BooleanXmlSerializable? DisablePassback { get; set; }

        /// <summary>
        /// Like the other BooleanXmlSerializable? flags, DeleteOnExpired is null after reading when
        /// its element is absent.
        /// </summary>
        [XmlElement("DeleteOnExpired")]
        public BooleanXmlSerializable? DeleteOnExpired { get; set; }
    }
}
