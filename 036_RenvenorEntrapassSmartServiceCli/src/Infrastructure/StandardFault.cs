/*
 * Maps a StandardFault XML element, in the namespace set on its root attribute, to five strings: a
 * message, a type, two language-specific error descriptions and a visible message.
 */
using System;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure
{
	[XmlRootAttribute(ElementName = "StandardFault", IsNullable = false, Namespace = "http://schemas.datacontract.org/2004/07/Pelreria.SmartLinkSDK")]
	public class StandardFault : IStandardFault
	{
		[XmlElement(ElementName = "Message")]
		public string Message { get; set; }
		[XmlElement(ElementName = "Type")]
		public string Type { get; set; }
		[XmlElement(ElementName = "FirstLanguageErrorDescription")]
		public string FirstLanguageErrorDescription { get; set; }
		[XmlElement(ElementName = "SecondLanguageErrorDescription")]
		public string SecondLanguageErrorDescription { get; set; }
		[XmlElement(ElementName = "VisibleMessage")]
		public string VisibleMessage { get; set; }
	}
}
