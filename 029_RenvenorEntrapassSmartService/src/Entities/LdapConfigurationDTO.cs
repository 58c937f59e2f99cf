/*
 * Maps one LDAPConfiguration XML element onto properties so XmlSerializer can turn server
 * responses into objects and back. Each public property matches one unqualified child element,
 * which carries no namespace prefix. That element's name comes from the attribute, so C# names
 * such as IpAddress or LdapBaseDn may differ in case or spelling from the XML. The serializer
 * parses integer and boolean properties itself. Flag-like and date-like fields are kept as raw
 * strings and are not interpreted here.
 */
namespace Renvenor.Entrapass.SmartService.Entities
{
    using System.Xml;
    using System.Xml.Serialization;
    
    /// <summary>
    /// The root name applies only when an instance is the document root; when nested inside another
    /// type, that type's mapping names the element.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("LDAPConfiguration", IsNullable=false)]
    public class LdapConfigurationDTO {
        
        /// <summary>
        /// Integer elements must hold valid integer text or deserialization fails; an absent
        /// element leaves the value at 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ActiveDirectoryID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ActiveDirectoryId {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AccountID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int AccountId {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Description1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Description2", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description2 {
            get;
            set;
        }
        
        /// <summary>
        /// Mapped as bool, so the text must be an XML boolean such as true, false, 1 or 0; unlike
        /// the string flags, any other spelling makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EnableDirectoryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EnableDirectoryService {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IPAddress", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IpAddress {
            get;
            set;
        }
        
        /// <summary>
        /// Kept as a string rather than bool, so whatever text the server sends is stored unchanged
        /// and interpreting it is left to the caller; UseSsl, OperatorDisabled and the other flag
        /// fields work the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UseDomainName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UseDomainName {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DomainName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DomainName {
            get;
            set;
        }
        
        /// <summary>
        /// No range check is made here; any integer is accepted, including 0 when the element is
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Port", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Port {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UseSSL", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UseSsl {
            get;
            set;
        }

        /// <summary>
        /// The XML name must match the server's element exactly, so changing the Synch spelling
        /// here would stop this value from being read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SynchInterval", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int SynchInterval
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("LDAPSchema", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LdapSchema {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LDAPBaseDN", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LdapBaseDn {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LDAPBindingDN", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LdapBindingDn {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LDAPPassword", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LdapPassword {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FkADSmartLink", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FkAdSmartLink {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OperatorName", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OperatorName {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OperatorLoginName", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OperatorLoginName
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Email", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Email {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OperatorDisabled", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OperatorDisabled {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ChangePswNextLogon", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ChangePswNextLogon {
            get;
            set;
        }
        
        /// <summary>
        /// The C# names DisabledOnBadPsw and DisabledOnBadPswCount differ from their XML names
        /// DisableOnBadPsw and DisableOnBadPswCount; only the attribute names matter for
        /// serialization.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisableOnBadPsw", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DisabledOnBadPsw {
            get;
            set;
        }
        
        /// <summary>
        /// This count is a string here, while OperatorInfoDTO maps the same element name as a
        /// nullable int, so moving a value between the two needs parsing by the caller.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisableOnBadPswCount", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DisabledOnBadPswCount {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DayBeforeResetPsw", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DayBeforeResetPsw {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DayBeforeResetPswCount", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DayBeforeResetPswCount {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UseExpirationDate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UseExpirationDate {
            get;
            set;
        }
        
        /// <summary>
        /// Unparsed date text; this class enforces no format.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ExpirationDate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ExpirationDate {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Picture", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Picture {
            get;
            set;
        }
    }
}
