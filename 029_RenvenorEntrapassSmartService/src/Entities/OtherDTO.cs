/*
 * Declares two XML shapes: a wrapper around one Value text element, and the StandardFault error
 * document with message, type and description plus three request-context properties.
 */
namespace Renvenor.Entrapass.SmartService.Entities
{
	using System;
	using System.Xml;
	using System.Xml.Serialization;
	
    /// <summary>
    /// Anonymous for XmlSerializer, so it gets no named schema type; SmartLinkDataRowDTO stores
    /// item values as arrays of it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SmartLinkDataValue
    {

        [System.Xml.Serialization.XmlElementAttribute("Value", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Value
        {
            get;
            set;
        }
    }

	[System.Xml.Serialization.XmlRootAttribute("StandardFault", IsNullable=false)]
    public class StandardErrorDTO
    {
		
		[System.Xml.Serialization.XmlElementAttribute("Message", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Message
        {
            get;
            set;
        }
		
		[System.Xml.Serialization.XmlElementAttribute("Type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Type
        {
            get;
            set;
        }
		
		/// <summary>
		/// The C# name ErrorDescription reads the FirstLanguageErrorDescription element.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("FirstLanguageErrorDescription", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ErrorDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Champ hors standard SMARTCONNECT (ajout)
        /// </summary>
        public string RequestUrl
        {
            get;
            set;
        }

        /// <summary>
        /// Without XmlElement attributes, these properties are still serialized as elements named
        /// after the properties themselves.
        /// </summary>
        public string RequestContent
        {
            get;
            set;
        }

        public string ProcCallerName
        {
            get;
            set;
        }
	}
}
