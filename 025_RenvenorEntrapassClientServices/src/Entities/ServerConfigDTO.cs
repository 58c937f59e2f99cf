using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    /// <summary>
    /// The client's startup settings: the ServerConfig keys and their values.
    /// </summary>
    [XmlRoot("ServerConfig")]
    public class ServerConfigDTO : IRestResponse
    {
        [XmlElement("Config")]
        public ServerConfigEntryDTO[] Items { get; set; }
    }

    [XmlRoot("Config")]
    public class ServerConfigEntryDTO
    {
        [XmlAttribute("Key")]
        public string Key { get; set; }

        [XmlAttribute("Value")]
        public string Value { get; set; }
    }
}
