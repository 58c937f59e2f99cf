/*
 * Extends AccountSettingsDTO with the Operator root element and three extra elements: a user name,
 * a default color number and a logo version string.
 */
namespace Renvenor.Entrapass.SmartService.Entities
{
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlRootAttribute("Operator", IsNullable=false)]
    public class OperatorDTO : AccountSettingsDTO {

        [System.Xml.Serialization.XmlElementAttribute("UserName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserName {
            get;
            set;
        }

        /// <summary>
        /// The upper-case C# name is not used in XML; the element is read and written as
        /// WEBDefaultColor.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("WEBDefaultColor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int WEBDEFAULTCOLOR {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("WEBLogoVersion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WEBLogoVersion {
            get;
            set;
        }
    }
}
