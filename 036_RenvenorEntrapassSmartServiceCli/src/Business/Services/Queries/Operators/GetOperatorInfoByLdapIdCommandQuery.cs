/*
 * Looks up an operator record by its directory identity and defines the XML shape of that record.
 * ExecuteAsync sends a GET to OperatorInfos with the session key, the active directory id and the
 * LDAP unique id as query parameters, and reads the reply into OperatorInfoDto. The DTO maps each
 * element by explicit name and keeps most values nullable. Its ShouldSerialize methods let
 * XmlSerializer leave unset fields out when the DTO is written, so a written record carries only
 * the fields that hold values. State is the only property without such a guard, so it is always
 * written.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;
using BooleanXmlSerializable = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.BooleanXmlSerializable;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Operators
{
    /// <summary>
    /// Holds the lookup keys fixed at construction. Each ExecuteAsync call adds only the session
    /// key, so one instance can be run again with a fresh key.
    /// </summary>
    public class GetOperatorInfoByLdapIdCommandQuery : ICommandQuery<OperatorInfoDto>
    {
        private readonly ISystemBase system;
        private readonly Guid ldapId;
        private readonly int activeDirectoryId;

        public GetOperatorInfoByLdapIdCommandQuery(ISystemBase system, Guid ldapId, int activeDirectoryId)
        {
            this.system = system;
            this.ldapId = ldapId;
            this.activeDirectoryId = activeDirectoryId;
        }

        public Task<OperatorInfoDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // The record is chosen by the two query parameters rather than by a path id, and the
            // reply is read as a single OperatorInfo element.
            return QueryBuilder.Create(system.Uri)
                            .Endpoint("OperatorInfos")
                            .Id()
                            .UrlParameter("sdkey", sessionKey)
                            .UrlParameter("activeDirectoryID", activeDirectoryId)
                            .UrlParameter("LDAPUniqueID", ldapId)
                            .Get()
                            .ToQuery()
                            .SendAsync<OperatorInfoDto>(cancellationToken);
        }
    }

    /// <summary>
    /// The root is OperatorInfo in no namespace, so the serializer reads and writes an unqualified
    /// element, and a reply whose root carries a namespace would not match. Property names use C#
    /// casing, while each XmlElement name holds the exact element text.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "OperatorInfo", IsNullable = false, Namespace = "")]
    public class OperatorInfoDto
    {
        /// <summary>
        /// Nullable, so an absent element leaves it null. UpdateOperatorInfoCommandQuery uses it as
        /// the path id and falls back to 0 when it is null.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int? Id { get; set; }

        /// <summary>
        /// Non-nullable and without a ShouldSerialize method, so it is always written, holding the
        /// enum's zero value when it is never set.
        /// </summary>
        [XmlElement(ElementName = "State")]
        public StateType State { get; set; }

        [XmlElement(ElementName = "OperatorID")]
        public int? OperatorId { get; set; }

        [XmlElement(ElementName = "ActiveDirectoryId")]
        public int? ActiveDirectoryId { get; set; }

        [XmlElement(ElementName = "AdviceMessagePrimaryLanguage")]
        public string AdviceMessagePrimaryLanguage { get; set; }

        [XmlElement(ElementName = "AdviceMessageSecondaryLanguage")]
        public string AdviceMessageSecondaryLanguage { get; set; }

        /// <summary>
        /// Written only when non-empty, like the other strings guarded by IsNullOrEmpty; an empty
        /// string is dropped the same way null is.
        /// </summary>
        [XmlElement(ElementName = "OperatorPassword")]
        public string OperatorPassword { get; set; }

        [XmlElement(ElementName = "OperatorDomainName")]
        public string OperatorDomainName { get; set; }

        [XmlElement(ElementName = "FKEmailNotificationSchedule")]
        public int? FkEmailNotificationSchedule { get; set; }
        
        /// <summary>
        /// Nullable flags: null means the element was absent on read and is left out on write, and
        /// any set value is written.
        /// </summary>
        [XmlElement(ElementName = "FKEmailNotificationScheduleAllowExtended")]
        public BooleanXmlSerializable? FkEmailNotificationScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FKOperatorSchedule")]
        public int? FkOperatorSchedule { get; set; }

        /// <summary>
        /// FkOperatorConfig and FkOperatorFilter use Fk casing while FKOperatorSchedule uses FK.
        /// XML names are case-sensitive, so each must match the element text exactly.
        /// </summary>
        [XmlElement(ElementName = "FkOperatorConfig")]
        public int? FkOperatorConfig { get; set; }

        [XmlElement(ElementName = "FkOperatorFilter")]
        public int? FkOperatorFilter { get; set; }

        [XmlElement(ElementName = "FKOperatorScheduleAllowExtended")]
        public BooleanXmlSerializable? FkOperatorScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "OperatorDisabled")]
        public BooleanXmlSerializable? OperatorDisabled { get; set; }

        /// <summary>
        /// Nullable enum: when the element is absent, the property stays null instead of taking the
        /// enum's zero value.
        /// </summary>
        [XmlElement(ElementName = "OperatorLanguage")]
        public SystemLanguageType? OperatorLanguage { get; set; }

        [XmlElement(ElementName = "OperatorLoginName")]
        public string OperatorLoginName { get; set; }

        [XmlElement(ElementName = "OperatorName")]
        public string OperatorName { get; set; }

        [XmlElement(ElementName = "BypassFilter")]
        public BooleanXmlSerializable? BypassFilter { get; set; }

        [XmlElement(ElementName = "Priviledge")]
        public BooleanXmlSerializable? Priviledge { get; set; }
        
        [XmlElement(ElementName = "AutoDisplayLiveVideo")]
        public BooleanXmlSerializable? AutoDisplayLiveVideo { get; set; }

        /// <summary>
        /// Date-like values stay raw strings, so no date parsing happens on read and the text is
        /// written back as received.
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

        [XmlElement(ElementName = "DisableOnBadPswState")]
        public string DisableOnBadPswState { get; set; }

        /// <summary>
        /// Counts are nullable ints, so an absent element stays distinct from a count of 0, and 0
        /// is still written.
        /// </summary>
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

        [XmlElement(ElementName = "AdviceSelection")]
        public AdviceSelectionType? AdviceSelection { get; set; }

        [XmlElement(ElementName = "AdviceExpiration")]
        public string AdviceExpiration { get; set; }

        [XmlElement(ElementName = "LastLoginWorkstation")]
        public string LastLoginWorkstation { get; set; }

        /// <summary>
        /// LDAP fields are plain strings. LdapUniqueId holds the text form, whereas the lookup
        /// query takes a Guid.
        /// </summary>
        [XmlElement(ElementName = "LDAPDomain")]
        public string LdapDomain { get; set; }

        [XmlElement(ElementName = "LDAPUniqueId")]
        public string LdapUniqueId { get; set; }

        [XmlElement(ElementName = "LDAPReference")]
        public string LdapReference { get; set; }

        [XmlElement(ElementName = "LDAPTemplate")]
        public string LdapTemplate { get; set; }

        [XmlElement(ElementName = "ReportUnderFilter")]
        public BooleanXmlSerializable? ReportUnderFilter { get; set; }

        [XmlElement(ElementName = "PictureVersion")]
        public int? PictureVersion { get; set; }

        /// <summary>
        /// XmlSerializer calls a public bool method named ShouldSerialize plus the property name
        /// before writing that property, and skips the element when it returns false. This matters
        /// for nullable ints: without it, a null Id would be written as an element marked xsi:nil.
        /// Here Id = null produces no element, and Id = 7 produces &lt;ID&gt;7&lt;/ID&gt;.
        /// </summary>
        public bool ShouldSerializeId()
        {
            return Id.HasValue;
        }

        public bool ShouldSerializeOperatorId()
        {
            return OperatorId.HasValue;
        }
        
        public bool ShouldSerializeActiveDirectoryId()
        {
            // Omitted when null, even though the lookup query always sends an active directory id
            // as a query parameter.
            return ActiveDirectoryId.HasValue;
        }

        /// <summary>
        /// Strings use IsNullOrEmpty, so both null and "" omit the element;
        /// AdviceMessagePrimaryLanguage = "" writes nothing.
        /// </summary>
        public bool ShouldSerializeAdviceMessagePrimaryLanguage()
        {
            return !String.IsNullOrEmpty(AdviceMessagePrimaryLanguage);
        }

        public bool ShouldSerializeAdviceMessageSecondaryLanguage()
        {
            return !String.IsNullOrEmpty(AdviceMessageSecondaryLanguage);
        }

        public bool ShouldSerializeOperatorPassword()
        {
            return !String.IsNullOrEmpty(OperatorPassword);
        }

        public bool ShouldSerializeOperatorDomainName()
        {
            return !String.IsNullOrEmpty(OperatorDomainName);
        }

        public bool ShouldSerializeFkEmailNotificationSchedule()
        {
            return FkEmailNotificationSchedule.HasValue;
        }

        public bool ShouldSerializeFkEmailNotificationScheduleAllowExtended()
        {
            // The flag guards use HasValue, so only a missing value is omitted and any set value
            // is written.
            return FkEmailNotificationScheduleAllowExtended.HasValue;
        }

        public bool ShouldSerializeFkOperatorSchedule()
        {
            return FkOperatorSchedule.HasValue;
        }

        public bool ShouldSerializeFkOperatorConfig()
        {
            return FkOperatorConfig.HasValue;
        }

        public bool ShouldSerializeFkOperatorFilter()
        {
            return FkOperatorFilter.HasValue;
        }

        public bool ShouldSerializeFkOperatorScheduleAllowExtended()
        {
            return FkOperatorScheduleAllowExtended.HasValue;
        }

        public bool ShouldSerializeOperatorDisabled()
        {
            return OperatorDisabled.HasValue;
        }

        public bool ShouldSerializeOperatorLanguage()
        {
            return OperatorLanguage.HasValue;
        }

        /// <summary>
        /// Only null is filtered here, unlike the IsNullOrEmpty guards. OperatorLoginName = ""
        /// still produces an empty OperatorLoginName element, which is read back as an empty string
        /// rather than null.
        /// </summary>
        public bool ShouldSerializeOperatorLoginName()
        {
            return OperatorLoginName != null;
        }

        public bool ShouldSerializeOperatorName()
        {
            return OperatorName != null;
        }

        public bool ShouldSerializeBypassFilter()
        {
            return BypassFilter.HasValue;
        }

        public bool ShouldSerializePriviledge()
        {
            return Priviledge.HasValue;
        }

        public bool ShouldSerializeAutoDisplayLiveVideo()
        {
            return AutoDisplayLiveVideo.HasValue;
        }

        public bool ShouldSerializeLastLoginDateTime()
        {
            return !String.IsNullOrEmpty(LastLoginDateTime);
        }

        public bool ShouldSerializeLastLoginPkData()
        {
            return LastLoginPkData.HasValue;
        }

        public bool ShouldSerializeAutoAcknowledge()
        {
            return AutoAcknowledge.HasValue;
        }

        public bool ShouldSerializeMultipleLogin()
        {
            return MultipleLogin.HasValue;
        }

        public bool ShouldSerializeMultipleLoginWeb()
        {
            return MultipleLoginWeb.HasValue;
        }

        public bool ShouldSerializeAllValid()
        {
            return AllValid.HasValue;
        }

        public bool ShouldSerializeChangePswNextLogon()
        {
            return ChangePswNextLogon.HasValue;
        }
        
        public bool ShouldSerializeDisableOnBadPsw()
        {
            return DisableOnBadPsw.HasValue;
        }

        public bool ShouldSerializeDisableOnBadPswState()
        {
            return !String.IsNullOrEmpty(DisableOnBadPswState);
        }

        public bool ShouldSerializeDisableOnBadPswCount()
        {
            return DisableOnBadPswCount.HasValue;
        }

        public bool ShouldSerializeDisableOnBadPswDate()
        {
            return !String.IsNullOrEmpty(DisableOnBadPswDate);
        }
        
        public bool ShouldSerializeDayBeforeResetPsw()
        {
            return DayBeforeResetPsw.HasValue;
        }

        public bool ShouldSerializeDayBeforeResetPswCount()
        {
            return DayBeforeResetPswCount.HasValue;
        }

        public bool ShouldSerializeUseExpirationDate()
        {
            return UseExpirationDate.HasValue;
        }

        /// <summary>
        /// ExpirationDate follows the null-only rule, so an empty value is written. The other date
        /// strings, such as LastLoginDateTime and DisableOnBadPswDate, are dropped when empty.
        /// </summary>
        public bool ShouldSerializeExpirationDate()
        {
            return ExpirationDate != null;
        }

        public bool ShouldSerializeEmail()
        {
            // Email also writes an empty element for "", unlike EmailNotificationDestination,
            // which is omitted when empty.
            return Email != null;
        }

        public bool ShouldSerializeAllowWebLogin()
        {
            return AllowWebLogin.HasValue;
        }

        public bool ShouldSerializeMandatoryCardType()
        {
            return MandatoryCardType.HasValue;
        }

        public bool ShouldSerializeFkDefaultCardType()
        {
            return FkDefaultCardType.HasValue;
        }

        public bool ShouldSerializeMandatoryCardFilter()
        {
            return MandatoryCardFilter.HasValue;
        }

        public bool ShouldSerializeFkDefaultCardFilter()
        {
            return FkDefaultCardFilter.HasValue;
        }

        public bool ShouldSerializeEmailNotificationDestination()
        {
            return !String.IsNullOrEmpty(EmailNotificationDestination);
        }

        public bool ShouldSerializeUseWebConnectionTimeout()
        {
            return UseWebConnectionTimeout.HasValue;
        }

        public bool ShouldSerializeWebConnectionTimeout()
        {
            // UseWebConnectionTimeout and WebConnectionTimeout are guarded separately, so either
            // can be written without the other.
            return WebConnectionTimeout.HasValue;
        }

        public bool ShouldSerializeAdviceSelection()
        {
            return AdviceSelection.HasValue;
        }

        public bool ShouldSerializeAdviceExpiration()
        {
            return !String.IsNullOrEmpty(AdviceExpiration);
        }

        public bool ShouldSerializeLastLoginWorkstation()
        {
            return !String.IsNullOrEmpty(LastLoginWorkstation);
        }

        public bool ShouldSerializeLdapDomain()
        {
            return !String.IsNullOrEmpty(LdapDomain);
        }

        public bool ShouldSerializeLdapUniqueId()
        {
            return !String.IsNullOrEmpty(LdapUniqueId);
        }

        public bool ShouldSerializeLdapReference()
        {
            return !String.IsNullOrEmpty(LdapReference);
        }

        public bool ShouldSerializeLdapTemplate()
        {
            return !String.IsNullOrEmpty(LdapTemplate);
        }

        public bool ShouldSerializeReportUnderFilter()
        {
            return ReportUnderFilter.HasValue;
        }

        /// <summary>
        /// PictureVersion is written only when set. The DTO has no picture data;
        /// UpdateOperatorInfoPictureCommandQuery uploads the picture separately.
        /// </summary>
        public bool ShouldSerializePictureVersion()
        {
            return PictureVersion.HasValue;
        }
    }
}
