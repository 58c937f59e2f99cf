/*
 * Maps one LDAP configuration record and its LDAPConfigurations list wrapper to and from XML with
 * XmlSerializer. Each scalar property binds to a child element of the same name. Numbers and flags
 * are nullable, so an absent element stays null instead of becoming zero or false. The paired
 * ShouldSerialize methods keep every unset field out of the output, so a partly filled object
 * writes only the fields that were set. Card field mappings sit under a single wrapper element.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap;

    /// <summary>
    /// AnonymousType keeps this out of the schema as a named type; as a root it reads and writes
    /// LDAPConfiguration with no namespace, on top of DataComponentDto.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LDAPConfiguration", IsNullable = false, Namespace = "")]
    public class LDAPConfigurationDto : DataComponentDto
    {
        /// <summary>
        /// Kept as text here, while LDAPSyncItemDto carries the same element as int?, so values
        /// must be converted when copying between the two.
        /// </summary>
        [XmlElement(ElementName = "ActiveDirectoryID")]
        public string ActiveDirectoryID { get; set; }

        /// <summary>
        /// Nullable so that a missing AccountID element reads as null rather than 0.
        /// </summary>
        [XmlElement(ElementName = "AccountID")]
        public int? AccountID { get; set; }

        [XmlElement(ElementName = "Description1")]
        public string Description1 { get; set; }

        [XmlElement(ElementName = "Description2")]
        public string Description2 { get; set; }

        /// <summary>
        /// Held in a nullable BooleanXmlSerializable, so "not set" stays distinct from false.
        /// </summary>
        [XmlElement(ElementName = "EnableDirectoryService")]
        public BooleanXmlSerializable? EnableDirectoryService { get; set; }

        [XmlElement(ElementName = "IPAddress")]
        public string IPAddress { get; set; }

        [XmlElement(ElementName = "UseDomainName")]
        public BooleanXmlSerializable? UseDomainName { get; set; }

        [XmlElement(ElementName = "DomainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// Sent only when set: Port = 389 writes &lt;Port&gt;389&lt;/Port&gt;, while a null Port
        /// writes nothing.
        /// </summary>
        [XmlElement(ElementName = "Port")]
        public int? Port { get; set; }

        [XmlElement(ElementName = "UseSSL")]
        public BooleanXmlSerializable? UseSSL { get; set; }

        [XmlElement(ElementName = "SynchInterval")]
        public int? SynchInterval { get; set; }

        [XmlElement(ElementName = "LDAPSchema")]
        public string LDAPSchema { get; set; }

        [XmlElement(ElementName = "LDAPBaseDN")]
        public string LDAPBaseDN { get; set; }

        [XmlElement(ElementName = "LDAPBaseDNUser")]
        public string LDAPBaseDNUser { get; set; }

        [XmlElement(ElementName = "LDAPBindingDN")]
        public string LDAPBindingDN { get; set; }

        /// <summary>
        /// Written whenever non-null, so an empty string goes out as an empty element; only null is
        /// skipped.
        /// </summary>
        [XmlElement(ElementName = "LDAPPassword")]
        public string LDAPPassword { get; set; }

        [XmlElement(ElementName = "FkADSmartLink")]
        public int? FkADSmartLink { get; set; }

        /// <summary>
        /// Kept as raw text, so whatever format arrives passes through unparsed.
        /// </summary>
        [XmlElement(ElementName = "LastSync")]
        public string LastSync { get; set; }

        [XmlElement(ElementName = "OperatorCount")]
        public int? OperatorCount { get; set; }

        [XmlElement(ElementName = "OperatorName")]
        public string OperatorName { get; set; }

        [XmlElement(ElementName = "OperatorLoginName")]
        public string OperatorLoginName { get; set; }

        [XmlElement(ElementName = "Email")]
        public string Email { get; set; }

        /// <summary>
        /// From here on, even flag-like and count-like fields are plain strings, so no conversion
        /// or validation happens during deserialization and callers must parse them.
        /// </summary>
        [XmlElement(ElementName = "OperatorDisabled")]
        public string OperatorDisabled { get; set; }

        [XmlElement(ElementName = "ChangePswNextLogon")]
        public string ChangePswNextLogon { get; set; }

        [XmlElement(ElementName = "DisableOnBadPsw")]
        public string DisableOnBadPsw { get; set; }

        [XmlElement(ElementName = "DisableOnBadPswCount")]
        public string DisableOnBadPswCount { get; set; }

        [XmlElement(ElementName = "DayBeforeResetPsw")]
        public string DayBeforeResetPsw { get; set; }

        [XmlElement(ElementName = "DayBeforeResetPswCount")]
        public string DayBeforeResetPswCount { get; set; }

        [XmlElement(ElementName = "UseExpirationDate")]
        public string UseExpirationDate { get; set; }

        [XmlElement(ElementName = "ExpirationDate")]
        public string ExpirationDate { get; set; }

        [XmlElement(ElementName = "Picture")]
        public string Picture { get; set; }

        [XmlElement(ElementName = "Password")]
        public string Password { get; set; }

        /// <summary>
        /// XmlArray writes one CardFieldMappings wrapper with one CardFieldMapping child per entry.
        /// An empty list still writes the empty wrapper, while a null list writes none; no
        /// ShouldSerialize method covers this property.
        /// </summary>
        [XmlArray(ElementName = "CardFieldMappings")]
        [XmlArrayItem(ElementName = "CardFieldMapping")]
        public List<CardFieldMappingDto> CardFieldMappings { get; set; }

        /// <summary>
        /// Each ShouldSerialize method is linked to its property only by name, and XmlSerializer
        /// skips that element when the method returns false.
        /// </summary>
        public bool ShouldSerializeActiveDirectoryID()
        {
            return this.ActiveDirectoryID != null;
        }

        /// <summary>
        /// Value types test HasValue rather than null, so AccountID = 0 returns true and is
        /// written; only null is left out.
        /// </summary>
        public bool ShouldSerializeAccountID()
        {
            return this.AccountID.HasValue;
        }

        public bool ShouldSerializeDescription1()
        {
            return this.Description1 != null;
        }

        public bool ShouldSerializeDescription2()
        {
            return this.Description2 != null;
        }

        /// <summary>
        /// For the nullable flag this means an explicit false is still sent, while an unset flag is
        /// left out.
        /// </summary>
        public bool ShouldSerializeEnableDirectoryService()
        {
            return this.EnableDirectoryService.HasValue;
        }

        public bool ShouldSerializeIPAddress()
        {
            return this.IPAddress != null;
        }

        public bool ShouldSerializeUseDomainName()
        {
            return this.UseDomainName.HasValue;
        }

        public bool ShouldSerializeDomainName()
        {
            return this.DomainName != null;
        }

        public bool ShouldSerializePort()
        {
            return this.Port.HasValue;
        }

        public bool ShouldSerializeUseSSL()
        {
            return this.UseSSL.HasValue;
        }

        public bool ShouldSerializeSynchInterval()
        {
            return this.SynchInterval.HasValue;
        }

        public bool ShouldSerializeLDAPSchema()
        {
            return this.LDAPSchema != null;
        }

        public bool ShouldSerializeLDAPBaseDN()
        {
            return this.LDAPBaseDN != null;
        }

        public bool ShouldSerializeLDAPBaseDNUser()
        {
            return this.LDAPBaseDNUser != null;
        }

        public bool ShouldSerializeLDAPBindingDN()
        {
            return this.LDAPBindingDN != null;
        }

        /// <summary>
        /// An empty string passes the null test and is written, which the server sees differently
        /// from an omitted password element.
        /// </summary>
        public bool ShouldSerializeLDAPPassword()
        {
            return this.LDAPPassword != null;
        }

        public bool ShouldSerializeFkADSmartLink()
        {
            return this.FkADSmartLink.HasValue;
        }

        public bool ShouldSerializeLastSync()
        {
            return this.LastSync != null;
        }

        public bool ShouldSerializeOperatorCount()
        {
            return this.OperatorCount.HasValue;
        }

        public bool ShouldSerializeOperatorName()
        {
            return this.OperatorName != null;
        }

        public bool ShouldSerializeOperatorLoginName()
        {
            return this.OperatorLoginName != null;
        }

        public bool ShouldSerializeEmail()
        {
            return this.Email != null;
        }

        public bool ShouldSerializeOperatorDisabled()
        {
            return this.OperatorDisabled != null;
        }

        public bool ShouldSerializeChangePswNextLogon()
        {
            return this.ChangePswNextLogon != null;
        }

        public bool ShouldSerializeDisableOnBadPsw()
        {
            return this.DisableOnBadPsw != null;
        }

        public bool ShouldSerializeDisableOnBadPswCount()
        {
            return this.DisableOnBadPswCount != null;
        }

        public bool ShouldSerializeDayBeforeResetPsw()
        {
            return this.DayBeforeResetPsw != null;
        }

        public bool ShouldSerializeDayBeforeResetPswCount()
        {
            return this.DayBeforeResetPswCount != null;
        }

        public bool ShouldSerializeUseExpirationDate()
        {
            return this.UseExpirationDate != null;
        }

        public bool ShouldSerializeExpirationDate()
        {
            return this.ExpirationDate != null;
        }

        public bool ShouldSerializePicture()
        {
            return this.Picture != null;
        }

        /// <summary>
        /// Renaming a property without renaming its ShouldSerialize method silently drops this
        /// conditional check, because the link is by name only.
        /// </summary>
        public bool ShouldSerializePassword()
        {
            return this.Password != null;
        }
    }

    /// <summary>
    /// List root: each LDAPConfiguration child becomes one Items entry, in document order, with no
    /// extra wrapper element.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LDAPConfigurations", IsNullable = false, Namespace = "")]
    public class LDAPConfigurationsDto
    {
        [XmlElement(ElementName = "LDAPConfiguration", IsNullable = false, Namespace = "")]
        public LDAPConfigurationDto[] Items { get; set; }
    }
}
