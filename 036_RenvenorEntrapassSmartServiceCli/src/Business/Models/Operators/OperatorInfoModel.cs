/*
 * Holds the full editable record of one operator, covering login and password, language,
 * schedules, filters, password and lockout rules, web login, card defaults, LDAP binding and
 * last-login details. Yes/no options are BooleanXmlSerializable? rather than bool, except
 * DisplayHiddenCamera, and links to other records are nullable ints prefixed Fk, so a null leaves
 * that link unset. Several options come as a switch plus its value, such as UseExpirationDate with
 * ExpirationDate or UseWebConnectionTimeout with WebConnectionTimeout. Every property reads and
 * writes through ModelBase's GetProperty and SetProperty.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators.Ldap;
using System;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Operators
{
    public class OperatorInfoModel : ModelBase
    {
        /// <summary>
        /// Non-nullable, so there is no null to mark an operator who has never logged in.
        /// </summary>
        public DateTime LastLoginDateTime
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Pairs with UseExpirationDate; being non-nullable, it still holds a date when that switch
        /// is off.
        /// </summary>
        public DateTime ExpirationDate
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Non-nullable like ExpirationDate; AdviceSelection and the two AdviceMessage language
        /// strings go with it.
        /// </summary>
        public DateTime AdviceExpiration
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        /// <summary>
        /// LDAPMappings declares no named members, so any value set here comes from a cast.
        /// </summary>
        public LDAPMappings? LdapFieldMapping
        {
            get => GetProperty<LDAPMappings?>();
            set => SetProperty(value);
        }

        public OperatorWelcomeEmailOpt? WebWelcomeEmail
        {
            get => GetProperty<OperatorWelcomeEmailOpt?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Nullable id of an operator schedule; FkOperatorScheduleAllowExtended is the flag that
        /// goes with it.
        /// </summary>
        public int? FkOperatorSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? FkOperatorScheduleAllowExtended
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Non-nullable StateType here, while RelayFieldModel keeps State nullable.
        /// </summary>
        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Kept next to Id as a separate stored value, and nothing in this model keeps the two
        /// equal.
        /// </summary>
        public int OperatorId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Nullable, and sits with LdapDomain, LdapUniqueId, LdapReference, LdapTemplate and
        /// LdapFieldMapping as the directory-related values.
        /// </summary>
        public int? ActiveDirectoryId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string AdviceMessagePrimaryLanguage
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string AdviceMessageSecondaryLanguage
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string OperatorPassword
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string OperatorDomainName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? FkEmailNotificationSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Flag that goes with FkEmailNotificationSchedule, in the same pattern as the operator
        /// schedule pair.
        /// </summary>
        public BooleanXmlSerializable? FkEmailNotificationScheduleAllowExtended
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public int? FkOperatorConfig
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? FkOperatorFilter
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// BooleanXmlSerializable? here, while OperatorInfoFieldModel exposes the same name as
        /// bool?, so the two types differ.
        /// </summary>
        public BooleanXmlSerializable? OperatorDisabled
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Typed as SystemLanguageType?, while OperatorInfoFieldModel carries the language as a
        /// string.
        /// </summary>
        public SystemLanguageType? OperatorLanguage
        {
            get => GetProperty<SystemLanguageType?>();
            set => SetProperty(value);
        }

        public string OperatorLoginName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string OperatorName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? BypassFilter
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? Priviledge
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? AutoDisplayLiveVideo
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public int? LastLoginPkData
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? AutoAcknowledge
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? MultipleLogin
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? MultipleLoginWeb
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? AllValid
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? ChangePswNextLogon
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Switch for lockout after bad passwords; the state and date are kept as strings in
        /// DisableOnBadPswState and DisableOnBadPswDate, and the count as a nullable int in
        /// DisableOnBadPswCount.
        /// </summary>
        public BooleanXmlSerializable? DisableOnBadPsw
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public string DisableOnBadPswState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? DisableOnBadPswCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string DisableOnBadPswDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Switch that goes with DayBeforeResetPswCount, which holds its count as a nullable int.
        /// </summary>
        public BooleanXmlSerializable? DayBeforeResetPsw
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public int? DayBeforeResetPswCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Switch for ExpirationDate; the date property stays set whatever this holds.
        /// </summary>
        public BooleanXmlSerializable? UseExpirationDate
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public string Email
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? AllowWebLogin
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Pairs with FkDefaultCardType; MandatoryCardFilter with FkDefaultCardFilter follows the
        /// same switch-plus-id pattern.
        /// </summary>
        public BooleanXmlSerializable? MandatoryCardType
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public int? FkDefaultCardType
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? MandatoryCardFilter
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public int? FkDefaultCardFilter
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string EmailNotificationDestination
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Switch for WebConnectionTimeout, which is itself nullable and can be null even when this
        /// switch is set.
        /// </summary>
        public BooleanXmlSerializable? UseWebConnectionTimeout
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public int? WebConnectionTimeout
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public AdviceSelectionType? AdviceSelection
        {
            get => GetProperty<AdviceSelectionType?>();
            set => SetProperty(value);
        }

        public string LastLoginWorkstation
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapDomain
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapUniqueId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapReference
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapTemplate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable? ReportUnderFilter
        {
            get => GetProperty<BooleanXmlSerializable?>();
            set => SetProperty(value);
        }

        public int? PictureVersion
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Plain bool?, the only yes/no option in this model not typed as BooleanXmlSerializable.
        /// </summary>
        public bool? DisplayHiddenCamera
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }
    }
}
