using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    /// <summary>
    /// Where a report run stands on the server: how many events it holds.
    /// </summary>
    [XmlRoot("ReportStateInfo")]
    public class ReportStateInfoDTO : IRestResponse
    {
        [XmlElement("ReportItem")]
        public int ReportItem { get; set; }
    }
}
