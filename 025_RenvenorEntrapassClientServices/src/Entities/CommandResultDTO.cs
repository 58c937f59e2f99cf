using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    /// <summary>
    /// A file sent back by the server, as base64 in ImageBuffer.
    /// </summary>
    [XmlRoot("CommandResult")]
    public class CommandResultDTO : IRestResponse
    {
        [XmlElement("ImageBuffer")]
        public string ImageBuffer { get; set; }
    }
}
