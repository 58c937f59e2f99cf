/*
 * Maps the OperatorInfo XML element. It describes one operator: directory link, login names,
 * password policy flags, expiration settings, e-mail, template, ID, state and session.
 * XmlSerializer fills each property from the unqualified child element named in its attribute.
 * Flags and dates stay as strings. The two policy counts are nullable numbers, so a missing
 * element can be told apart from zero.
 */
namespace Renvenor.Entrapass.SmartService.Entities
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlRootAttribute("OperatorInfo", IsNullable=false)]
    public class OperatorInfoDTO {
        /// <summary>
        /// The XML name here is ActiveDirectoryId, while LdapConfigurationDTO uses
        /// ActiveDirectoryID; element names are case-sensitive, so each must match the response it
        /// reads.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ActiveDirectoryId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ActiveDirectoryId {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LDAPUniqueId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LdapUniqueId {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OperatorDomainName", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OperatorDomainName {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OperatorName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OperatorName {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OperatorLoginName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OperatorLoginName {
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
        
        [System.Xml.Serialization.XmlElementAttribute("DisableOnBadPsw", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DisableOnBadPsw {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable&lt;int&gt; leaves null when the element is absent instead of 0; an element
        /// holding non-integer text still makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisableOnBadPswCount", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Nullable<int> DisableOnBadPswCount {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DayBeforeResetPsw", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DayBeforeResetPsw {
            get;
            set;
        }
        
        /// <summary>
        /// Mapped as nullable long rather than int, so values beyond the int range fit; an absent
        /// element again gives null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DayBeforeResetPswCount", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Nullable<long> DayBeforeResetPswCount {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UseExpirationDate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UseExpirationDate {
            get;
            set;
        }
        
        /// <summary>
        /// Unparsed date text; no format is enforced here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ExpirationDate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ExpirationDate {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Email", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Email {
            get;
            set;
        }
        
        /// <summary>
        /// Template text is stored as received and not interpreted here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LDAPTemplate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LdapTemplate {
            get;
            set;
        }
        
        /// <summary>
        /// Id is a plain int, so unlike the policy counts an absent ID element yields 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Id {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("State", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string State {
            get;
            set;
        }
        
        /// <summary>
        /// Session is plain text; nothing here checks or parses its format.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Session", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Session {
            get;
            set;
        }
    }
}
