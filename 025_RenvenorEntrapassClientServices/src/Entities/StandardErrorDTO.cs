using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    /// <summary>
    /// The server's fault answer. RequestUrl and RequestContent are not sent by the server: the
    /// client fills them with the call that failed.
    /// </summary>
    [XmlRoot("StandardFault")]
    public class StandardErrorDTO : IErrorRestResponse
    {
        [XmlElement("Message")]
        public string Message { get; set; }

        [XmlElement("Type")]
        public string Type { get; set; }

        [XmlElement("FirstLanguageErrorDescription")]
        public string ErrorDescription { get; set; }

        public string RequestUrl { get; set; }

        public string RequestContent { get; set; }
    }
}
