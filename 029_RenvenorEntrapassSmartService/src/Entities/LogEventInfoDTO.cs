/*
 * Maps one LogEventInfo XML element: a description text, a severity string, an event number and
 * four Param/Refer integer pairs, each filled by XmlSerializer from its matching unqualified child
 * element.
 */
namespace Renvenor.Entrapass.SmartService.Entities
{
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlRootAttribute("LogEventInfo", IsNullable=false)]
    public class LogEventInfoDTO {
        
        /// <summary>
        /// The element name is Informations with a trailing s; the XML name must match the server
        /// exactly, so it stays as written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Informations", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Informations {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Severity", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Severity {
            get;
            set;
        }
        
        /// <summary>
        /// Event and every Param and Refer field are int, so an absent element gives 0, which
        /// cannot be told apart from an explicit 0 sent by the server.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Event", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Event {
            get;
            set;
        }
        
        /// <summary>
        /// The four Param and Refer properties alternate in declaration and differ only in element
        /// name; each maps one integer element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Param1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Param1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Refer1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Refer1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Param2", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Param2 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Refer2", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Refer2 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Param3", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Param3 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Refer3", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Refer3 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Param4", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Param4 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Refer4", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Refer4 {
            get;
            set;
        }
    }
}
