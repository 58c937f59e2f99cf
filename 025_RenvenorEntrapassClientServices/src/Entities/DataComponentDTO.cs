using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    /// <summary>
    /// A component as the server stores it: its id and, on the way to the server, whether it is
    /// "Added" or "Modified".
    /// </summary>
    public abstract class DataComponentDTO : IRestResponse
    {
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("State")]
        public string State { get; set; }
    }
}
