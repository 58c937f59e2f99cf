/*
 * Receives an error reply sent as a StandardFault XML element and exposes it through
 * IStandardFault. It holds a technical message, a message meant for display, an error description
 * in each of two languages, and a type, all kept as plain strings.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "StandardFault", IsNullable = false, Namespace = "")]
    public class StandardFaultDto : IStandardFault
    {
        [XmlElement(ElementName = "Message")]
        public string Message { get; set; }

        [XmlElement(ElementName = "VisibleMessage")]
        public string VisibleMessage { get; set; }

        [XmlElement(ElementName = "FirstLanguageErrorDescription")]
        public string FirstLanguageErrorDescription { get; set; }

        [XmlElement(ElementName = "SecondLanguageErrorDescription")]
        public string SecondLanguageErrorDescription { get; set; }

        /// <summary>
        /// Type stays raw text rather than an enum, so any value the service sends is kept.
        /// </summary>
        [XmlElement(ElementName = "Type")]
        public string Type { get; set; }

        /// <summary>
        /// Each text element is written only when its string is non-null.
        /// </summary>
        public bool ShouldSerializeMessage()
        {
            return Message != null;
        }

        public bool ShouldSerializeVisibleMessage()
        {
            return VisibleMessage != null;
        }

        public bool ShouldSerializeFirstLanguageErrorDescription()
        {
            return FirstLanguageErrorDescription != null;
        }

        public bool ShouldSerializeSecondLanguageErrorDescription()
        {
            return SecondLanguageErrorDescription != null;
        }

        public bool ShouldSerializeType()
        {
            return Type != null;
        }
    }
}
