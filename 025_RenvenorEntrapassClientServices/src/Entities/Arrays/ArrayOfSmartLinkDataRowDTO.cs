using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities.Arrays
{
    [XmlRoot("ArrayOfSmartLinkDataRow")]
    public class ArrayOfSmartLinkDataRowDTO : IRestResponse
    {
        [XmlElement("SmartLinkDataRow")]
        public SmartLinkDataRow[] Items { get; set; } = new SmartLinkDataRow[0];
    }
}
