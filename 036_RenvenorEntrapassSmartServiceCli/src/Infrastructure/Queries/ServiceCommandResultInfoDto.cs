/*
 * Maps the ServiceCommandResultInfo XML element to an HTTP status code wrapped in EnumSerializer,
 * an optional status message, a HasFault flag of type BooleanXmlSerializable and a
 * StandardFaultDto fault.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Net;
    using System.Xml.Serialization;
    using Business.Models;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ServiceCommandResultInfo", IsNullable = false, Namespace = "")]
    public class ServiceCommandResultInfoDto
    {
        [XmlElement(ElementName = "StatusCode")]
        public EnumSerializer<HttpStatusCode> StatusCode { get; set; }

        [XmlElement(ElementName = "StatusMessage")]
        public string StatusMessage { get; set; }

        /// <summary>
        /// A null StatusMessage is left out of the XML; StatusCode, HasFault and Fault have no such
        /// method here.
        /// </summary>
        public bool ShouldSerializeStatusMessage()
        {
            return StatusMessage != null;
        }

        [XmlElement(ElementName = "HasFault")]
        public BooleanXmlSerializable HasFault { get; set; }

        [XmlElement(ElementName = "Fault")]
        public StandardFaultDto Fault { get; set; }
    }
}
