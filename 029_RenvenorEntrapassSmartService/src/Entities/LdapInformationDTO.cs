/*
 * Maps the LDAPInformation XML element, a status report with startup, connection and transaction
 * figures, onto properties XmlSerializer can fill. Transaction counts come in as double,
 * identifiers and the connection time as int, and timestamps and states as unparsed strings.
 */
namespace Renvenor.Entrapass.SmartService.Entities
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlRootAttribute("LDAPInformation", IsNullable=false)]
    public class LdapInformationDTO {
        /// <summary>
        /// Non-numeric text in this element makes deserialization fail, and a missing element
        /// yields 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Version", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Version {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Startup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Startup {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UniqueID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int UniqueID {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ConnectionState", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ConnectionState {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LastConnection", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LastConnection {
            get;
            set;
        }
        
        /// <summary>
        /// Unlike LastConnection, this value is numeric; this class does not state its unit.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LastConnectionTime", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int LastConnectionTime {
            get;
            set;
        }
        
        /// <summary>
        /// Transaction counts use double, so very large values deserialize where an int field would
        /// throw on overflow.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NumberOfTransactionsAtLastConnection", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double NumberOfTransactionsAtLastConnection {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NumberOfTransactionsSucceededAtLastConnection", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double NumberOfTransactionsSucceededAtLastConnection {
            get;
            set;
        }
        
        /// <summary>
        /// Kept as text, so an empty element gives an empty string and an absent one leaves null
        /// rather than failing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LastFailedConnectionDateTime", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LastFailedConnectionDateTime {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TotalTransactionsSinceLastStartup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TotalTransactionsSinceLastStartup {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TotalTransactionsSucceededSinceLastStartup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TotalTransactionsSucceededSinceLastStartup {
            get;
            set;
        }
    }
}
