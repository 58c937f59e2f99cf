/*
 * Defines the XML shape of one directory-service configuration record for XmlSerializer. Each
 * property is bound to a named child of an LDAPConfiguration root that has no namespace. The
 * CardFieldMappings element holds further records of this same shape through
 * LdapConfigurationListDto. Numbers and switches are nullable, so a missing element leaves the
 * property null rather than zero or false. Timestamps and the operator flags stay as raw text for
 * callers to interpret.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap
{
    /// <summary>
    /// The empty Namespace means the root is matched and written without an XML namespace. This
    /// root name applies only when the class is serialized on its own.
    /// </summary>
    [XmlRoot(ElementName = "LDAPConfiguration", Namespace = "")]
    public class LdapConfigurationDto
    {
        /// <summary>
        /// This is text here, while LdapSyncItemDto reads an element of the same name as a number.
        /// </summary>
        [XmlElement("ActiveDirectoryID")]
        public string ActiveDirectoryId { get; set; }

        [XmlElement("AccountID")]
        public int? AccountId { get; set; }

        [XmlElement("Description1")]
        public string Description1 { get; set; }

        [XmlElement("Description2")]
        public string Description2 { get; set; }

        [XmlElement("EnableDirectoryService")]
        public bool? EnableDirectoryService { get; set; }

        [XmlElement("IPAddress")]
        public string IpAddress { get; set; }

        [XmlElement("UseDomainName")]
        public bool? UseDomainName { get; set; }

        [XmlElement("DomainName")]
        public string DomainName { get; set; }

        [XmlElement("Port")]
        public int? Port { get; set; }

        [XmlElement("UseSSL")]
        public bool? UseSsl { get; set; }

        [XmlElement("SynchInterval")]
        public int? SynchInterval { get; set; }

        [XmlElement("LDAPSchema")]
        public string LdapSchema { get; set; }

        [XmlElement("LDAPBaseDN")]
        public string LdapBaseDn { get; set; }

        [XmlElement("LDAPBaseDNUser")]
        public string LdapBaseDnUser { get; set; }

        [XmlElement("LDAPBindingDN")]
        public string LdapBindingDn { get; set; }

        [XmlElement("LDAPPassword")]
        public string LdapPassword { get; set; }

        [XmlElement("FkActiveDirectorySmartLink")]
        public int? FkActiveDirectorySmartLink { get; set; }

        [XmlElement("LastSync")]
        public string LastSync { get; set; }

        [XmlElement("OperatorCount")]
        public int? OperatorCount { get; set; }

        [XmlElement("OperatorName")]
        public string OperatorName { get; set; }

        [XmlElement("OperatorLoginName")]
        public string OperatorLoginName { get; set; }

        [XmlElement("Email")]
        public string Email { get; set; }

        /// <summary>
        /// These operator settings are strings, not bool or int, so any value sent is accepted
        /// unchanged and the consumer does the parsing.
        /// </summary>
        [XmlElement("OperatorDisabled")]
        public string OperatorDisabled { get; set; }

        [XmlElement("ChangePswNextLogon")]
        public string ChangePswNextLogon { get; set; }

        [XmlElement("DisableOnBadPsw")]
        public string DisableOnBadPsw { get; set; }

        [XmlElement("DisableOnBadPswCount")]
        public string DisableOnBadPswCount { get; set; }

        [XmlElement("DayBeforeResetPsw")]
        public string DayBeforeResetPsw { get; set; }

        [XmlElement("DayBeforeResetPswCount")]
        public string DayBeforeResetPswCount { get; set; }

        [XmlElement("UseExpirationDate")]
        public string UseExpirationDate { get; set; }

        [XmlElement("ExpirationDate")]
        public string ExpirationDate { get; set; }

        [XmlElement("Picture")]
        public string Picture { get; set; }

        [XmlElement("Password")]
        public string Password { get; set; }

        /// <summary>
        /// Typed as the list DTO, so this element wraps zero or more LDAPConfiguration children; at
        /// this depth the element is named CardFieldMappings, not LDAPConfigurations.
        /// </summary>
        [XmlElement("CardFieldMappings")]
        public LdapConfigurationListDto CardFieldMappings { get; set; }
    }
}
