/*
 * Describes an unqualified ServiceCommandResultInfo XML element carrying an HTTP status code, its
 * message, a fault flag and the fault details.
 */
using System.Net;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    [XmlRoot(ElementName = "ServiceCommandResultInfo", Namespace = "")]
    public class ServiceCommandResultInfo
    {
        /// <summary>
        /// XmlSerializer reads and writes enums by member name, so this element holds text such as
        /// OK rather than 200.
        /// </summary>
        [XmlElement(ElementName = "StatusCode")]
        public HttpStatusCode StatusCode { get; set; }

        [XmlElement(ElementName = "StatusMessage")]
        public string StatusMessage { get; set; }

        [XmlElement(ElementName = "HasFault")]
        public bool HasFault { get; set; }

        [XmlElement(ElementName = "Fault")]
        public StandardFault Fault { get; set; }
    }
}
