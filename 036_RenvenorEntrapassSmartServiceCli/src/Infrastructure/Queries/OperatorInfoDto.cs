/*
 * Describes one operator's record as XML, with every element named explicitly and the root fixed
 * as OperatorInfo in no namespace. Nearly every property is nullable and paired with a
 * ShouldSerialize method that returns true only when the value is set, so XmlSerializer writes
 * just the fields a caller filled in: an object with only OperatorName set produces a single
 * OperatorName element plus any elements of DataComponentDto. When a reply is read, an element
 * missing from it simply leaves its property null. UpdateOperatorInfoCommandQuery sends an
 * instance of this type as its PUT body.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	/// <summary>
	/// The root element name and empty namespace must match what the service sends, otherwise
	/// XmlSerializer rejects the document when deserializing it.
	/// </summary>
	[XmlType(AnonymousType = true), XmlRoot(ElementName = "OperatorInfo", IsNullable = false, Namespace = "")]
	public class OperatorInfoDto : DataComponentDto
	{
		/// <summary>
		/// Integer fields use int? so that unset and 0 stay distinct: 0 is written as an element
		/// with text 0, while null is left out entirely.
		/// </summary>
		[XmlElement(ElementName = "OperatorID")]
		public int? OperatorID { get; set; }

		[XmlElement(ElementName = "ActiveDirectoryId")]
		public int? ActiveDirectoryId { get; set; }

		[XmlElement(ElementName = "AdviceMessagePrimaryLanguage")]
		public string AdviceMessagePrimaryLanguage { get; set; }

		[XmlElement(ElementName = "AdviceMessageSecondaryLanguage")]
		public string AdviceMessageSecondaryLanguage { get; set; }

		/// <summary>
		/// The password is a plain string element and is written only when non-null, so an update
		/// that leaves it null does not put it in the XML at all.
		/// </summary>
		[XmlElement(ElementName = "OperatorPassword")]
		public string OperatorPassword { get; set; }

		[XmlElement(ElementName = "OperatorDomainName")]
		public string OperatorDomainName { get; set; }

		/// <summary>
		/// Element names here mix FK and Fk casing; XmlSerializer matches element names
		/// case-sensitively, so each ElementName must stay exactly as written.
		/// </summary>
		[XmlElement(ElementName = "FKEmailNotificationSchedule")]
		public int? FKEmailNotificationSchedule { get; set; }

		/// <summary>
		/// Flags use BooleanXmlSerializable? rather than bool?, so that type decides their text
		/// form in the XML; null still means the element is skipped.
		/// </summary>
		[XmlElement(ElementName = "FKEmailNotificationScheduleAllowExtended")]
		public BooleanXmlSerializable? FKEmailNotificationScheduleAllowExtended { get; set; }

		[XmlElement(ElementName = "FkOperatorConfig")]
		public int? FkOperatorConfig { get; set; }

		[XmlElement(ElementName = "FkOperatorFilter")]
		public int? FkOperatorFilter { get; set; }

		[XmlElement(ElementName = "OperatorDisabled")]
		public BooleanXmlSerializable? OperatorDisabled { get; set; }

		/// <summary>
		/// OperatorLanguage is the only property declared here with neither a nullable marker nor a
		/// ShouldSerialize method, so nothing here tells the serializer to skip it, unlike every
		/// other property.
		/// </summary>
		[XmlElement(ElementName = "OperatorLanguage")]
		public EnumSerializer<Entrapass.SmartService.Client.Business.Models.SystemLanguages> OperatorLanguage { get; set; }

		[XmlElement(ElementName = "OperatorLoginName")]
		public string OperatorLoginName { get; set; }

		[XmlElement(ElementName = "OperatorName")]
		public string OperatorName { get; set; }

		[XmlElement(ElementName = "BypassFilter")]
		public BooleanXmlSerializable? BypassFilter { get; set; }

		[XmlElement(ElementName = "DisplayHiddenCamera")]
		public BooleanXmlSerializable? DisplayHiddenCamera { get; set; }

		[XmlElement(ElementName = "AutoDisplayLiveVideo")]
		public BooleanXmlSerializable? AutoDisplayLiveVideo { get; set; }

		/// <summary>
		/// Date-like values such as LastLoginDateTime, DisableOnBadPswDate, ExpirationDate and
		/// AdviceExpiration are kept as raw strings, with no parsing or format check in this type.
		/// </summary>
		[XmlElement(ElementName = "LastLoginDateTime")]
		public string LastLoginDateTime { get; set; }

		[XmlElement(ElementName = "LastLoginPkData")]
		public int? LastLoginPkData { get; set; }

		[XmlElement(ElementName = "AutoAcknowledge")]
		public BooleanXmlSerializable? AutoAcknowledge { get; set; }

		[XmlElement(ElementName = "MultipleLogin")]
		public BooleanXmlSerializable? MultipleLogin { get; set; }

		[XmlElement(ElementName = "MultipleLoginWeb")]
		public BooleanXmlSerializable? MultipleLoginWeb { get; set; }

		[XmlElement(ElementName = "AllValid")]
		public BooleanXmlSerializable? AllValid { get; set; }

		[XmlElement(ElementName = "ChangePswNextLogon")]
		public BooleanXmlSerializable? ChangePswNextLogon { get; set; }

		[XmlElement(ElementName = "DisableOnBadPsw")]
		public BooleanXmlSerializable? DisableOnBadPsw { get; set; }

		/// <summary>
		/// DisableOnBadPswState is a string while DisableOnBadPswCount is an int?; they are
		/// separate elements, and setting one has no effect on whether the other is written.
		/// </summary>
		[XmlElement(ElementName = "DisableOnBadPswState")]
		public string DisableOnBadPswState { get; set; }

		[XmlElement(ElementName = "DisableOnBadPswCount")]
		public int? DisableOnBadPswCount { get; set; }

		[XmlElement(ElementName = "DisableOnBadPswDate")]
		public string DisableOnBadPswDate { get; set; }

		[XmlElement(ElementName = "DayBeforeResetPsw")]
		public BooleanXmlSerializable? DayBeforeResetPsw { get; set; }

		[XmlElement(ElementName = "DayBeforeResetPswCount")]
		public int? DayBeforeResetPswCount { get; set; }

		[XmlElement(ElementName = "UseExpirationDate")]
		public BooleanXmlSerializable? UseExpirationDate { get; set; }

		[XmlElement(ElementName = "ExpirationDate")]
		public string ExpirationDate { get; set; }

		[XmlElement(ElementName = "Email")]
		public string Email { get; set; }

		[XmlElement(ElementName = "AllowWebLogin")]
		public BooleanXmlSerializable? AllowWebLogin { get; set; }

		[XmlElement(ElementName = "WebWelcomeEmail")]
		public int? WebWelcomeEmail { get; set; }

		[XmlElement(ElementName = "MandatoryCardType")]
		public BooleanXmlSerializable? MandatoryCardType { get; set; }

		[XmlElement(ElementName = "FkDefaultCardType")]
		public int? FkDefaultCardType { get; set; }

		[XmlElement(ElementName = "MandatoryCardFilter")]
		public BooleanXmlSerializable? MandatoryCardFilter { get; set; }

		[XmlElement(ElementName = "FkDefaultCardFilter")]
		public int? FkDefaultCardFilter { get; set; }

		[XmlElement(ElementName = "EmailNotificationDestination")]
		public string EmailNotificationDestination { get; set; }

		[XmlElement(ElementName = "UseWebConnectionTimeout")]
		public BooleanXmlSerializable? UseWebConnectionTimeout { get; set; }

		[XmlElement(ElementName = "WebConnectionTimeout")]
		public int? WebConnectionTimeout { get; set; }

		/// <summary>
		/// AdviceSelection is a nullable EnumSerializer, so unlike OperatorLanguage it can be
		/// omitted through its ShouldSerialize method.
		/// </summary>
		[XmlElement(ElementName = "AdviceSelection")]
		public EnumSerializer<Entrapass.SmartService.Client.Business.Models.AdviceSelections>? AdviceSelection { get; set; }

		[XmlElement(ElementName = "AdviceExpiration")]
		public string AdviceExpiration { get; set; }

		[XmlElement(ElementName = "LastLoginWorkstation")]
		public string LastLoginWorkstation { get; set; }

		[XmlElement(ElementName = "LDAPDomain")]
		public string LDAPDomain { get; set; }

		[XmlElement(ElementName = "LDAPUniqueId")]
		public string LDAPUniqueId { get; set; }

		[XmlElement(ElementName = "LDAPReference")]
		public string LDAPReference { get; set; }

		[XmlElement(ElementName = "LDAPTemplate")]
		public string LDAPTemplate { get; set; }

		[XmlElement(ElementName = "LDAPFieldMapping")]
		public string LDAPFieldMapping { get; set; }

		[XmlElement(ElementName = "ReportUnderFilter")]
		public BooleanXmlSerializable? ReportUnderFilter { get; set; }

		[XmlElement(ElementName = "PictureVersion")]
		public int? PictureVersion { get; set; }

		[XmlElement(ElementName = "Protected")]
		public BooleanXmlSerializable? Protected { get; set; }


		/// <summary>
		/// XmlSerializer looks for a method named ShouldSerialize followed by the exact property
		/// name and calls it before writing that element; returning false skips the element.
		/// Renaming a property without renaming its method silently breaks the pairing, and the
		/// element then falls back to the serializer's default handling.
		/// </summary>
		public bool ShouldSerializeOperatorID()
		{
			// Only null counts as unset here, so an OperatorID of 0 is still written.
			return OperatorID != null;
		}

		public bool ShouldSerializeActiveDirectoryId()
		{
			return ActiveDirectoryId != null;
		}

		public bool ShouldSerializeAdviceMessagePrimaryLanguage()
		{
			return AdviceMessagePrimaryLanguage != null;
		}

		public bool ShouldSerializeAdviceMessageSecondaryLanguage()
		{
			return AdviceMessageSecondaryLanguage != null;
		}

		public bool ShouldSerializeOperatorPassword()
		{
			// An empty string is non-null, so an empty password is sent as an empty element rather
			// than omitted.
			return OperatorPassword != null;
		}

		public bool ShouldSerializeOperatorDomainName()
		{
			return OperatorDomainName != null;
		}

		public bool ShouldSerializeFKEmailNotificationSchedule()
		{
			return FKEmailNotificationSchedule != null;
		}

		public bool ShouldSerializeFKEmailNotificationScheduleAllowExtended()
		{
			// The test is on the nullable wrapper, not on the flag's value, so a flag holding
			// false is still written; only null is skipped.
			return FKEmailNotificationScheduleAllowExtended != null;
		}

		public bool ShouldSerializeFkOperatorConfig()
		{
			return FkOperatorConfig != null;
		}

		public bool ShouldSerializeFkOperatorFilter()
		{
			return FkOperatorFilter != null;
		}

		public bool ShouldSerializeOperatorDisabled()
		{
			return OperatorDisabled != null;
		}

		public bool ShouldSerializeOperatorLoginName()
		{
			// The methods follow the property order, except that OperatorLanguage has none, which
			// is why this one comes right after ShouldSerializeOperatorDisabled.
			return OperatorLoginName != null;
		}

		public bool ShouldSerializeOperatorName()
		{
			return OperatorName != null;
		}

		public bool ShouldSerializeBypassFilter()
		{
			return BypassFilter != null;
		}

		public bool ShouldSerializeDisplayHiddenCamera()
		{
			return DisplayHiddenCamera != null;
		}

		public bool ShouldSerializeAutoDisplayLiveVideo()
		{
			return AutoDisplayLiveVideo != null;
		}

		public bool ShouldSerializeLastLoginDateTime()
		{
			return LastLoginDateTime != null;
		}

		public bool ShouldSerializeLastLoginPkData()
		{
			return LastLoginPkData != null;
		}

		public bool ShouldSerializeAutoAcknowledge()
		{
			return AutoAcknowledge != null;
		}

		public bool ShouldSerializeMultipleLogin()
		{
			return MultipleLogin != null;
		}

		public bool ShouldSerializeMultipleLoginWeb()
		{
			return MultipleLoginWeb != null;
		}

		public bool ShouldSerializeAllValid()
		{
			return AllValid != null;
		}

		public bool ShouldSerializeChangePswNextLogon()
		{
			return ChangePswNextLogon != null;
		}

		public bool ShouldSerializeDisableOnBadPsw()
		{
			return DisableOnBadPsw != null;
		}

		public bool ShouldSerializeDisableOnBadPswState()
		{
			return DisableOnBadPswState != null;
		}

		public bool ShouldSerializeDisableOnBadPswCount()
		{
			return DisableOnBadPswCount != null;
		}

		public bool ShouldSerializeDisableOnBadPswDate()
		{
			return DisableOnBadPswDate != null;
		}

		public bool ShouldSerializeDayBeforeResetPsw()
		{
			return DayBeforeResetPsw != null;
		}

		public bool ShouldSerializeDayBeforeResetPswCount()
		{
			return DayBeforeResetPswCount != null;
		}

		public bool ShouldSerializeUseExpirationDate()
		{
			return UseExpirationDate != null;
		}

		public bool ShouldSerializeExpirationDate()
		{
			return ExpirationDate != null;
		}

		public bool ShouldSerializeEmail()
		{
			return Email != null;
		}

		public bool ShouldSerializeAllowWebLogin()
		{
			return AllowWebLogin != null;
		}

		public bool ShouldSerializeWebWelcomeEmail()
		{
			return WebWelcomeEmail != null;
		}

		public bool ShouldSerializeMandatoryCardType()
		{
			return MandatoryCardType != null;
		}

		public bool ShouldSerializeFkDefaultCardType()
		{
			return FkDefaultCardType != null;
		}

		public bool ShouldSerializeMandatoryCardFilter()
		{
			return MandatoryCardFilter != null;
		}

		public bool ShouldSerializeFkDefaultCardFilter()
		{
			return FkDefaultCardFilter != null;
		}

		public bool ShouldSerializeEmailNotificationDestination()
		{
			return EmailNotificationDestination != null;
		}

		public bool ShouldSerializeUseWebConnectionTimeout()
		{
			return UseWebConnectionTimeout != null;
		}

		public bool ShouldSerializeWebConnectionTimeout()
		{
			return WebConnectionTimeout != null;
		}

		public bool ShouldSerializeAdviceSelection()
		{
			// The nullable EnumSerializer is compared to null like the other wrappers, so any
			// assigned enum value, including its first member, is written.
			return AdviceSelection != null;
		}

		public bool ShouldSerializeAdviceExpiration()
		{
			return AdviceExpiration != null;
		}

		public bool ShouldSerializeLastLoginWorkstation()
		{
			return LastLoginWorkstation != null;
		}

		public bool ShouldSerializeLDAPDomain()
		{
			return LDAPDomain != null;
		}

		public bool ShouldSerializeLDAPUniqueId()
		{
			return LDAPUniqueId != null;
		}

		public bool ShouldSerializeLDAPReference()
		{
			return LDAPReference != null;
		}

		public bool ShouldSerializeLDAPTemplate()
		{
			return LDAPTemplate != null;
		}

		public bool ShouldSerializeLDAPFieldMapping()
		{
			return LDAPFieldMapping != null;
		}

		public bool ShouldSerializeReportUnderFilter()
		{
			return ReportUnderFilter != null;
		}

		public bool ShouldSerializePictureVersion()
		{
			return PictureVersion != null;
		}

		public bool ShouldSerializeProtected()
		{
			// These methods are used only when writing; deserializing a reply never calls them,
			// and any element absent from the reply leaves its property null.
			return Protected != null;
		}
	}
}
