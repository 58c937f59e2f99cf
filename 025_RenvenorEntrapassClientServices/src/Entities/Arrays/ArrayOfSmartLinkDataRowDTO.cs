using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities.Arrays
{
    [XmlRoot("ArrayOfSmartLinkDataRow")]
    public class ArrayOfSmartLinkDataRowDTO : IRestResponse
    {
        private SmartLinkDataRow[] items = new SmartLinkDataRow[0];

        /// <summary>
        /// Empty, not null, for an answer without rows (the serializer sets null then).
        /// </summary>
        [XmlElement("SmartLinkDataRow")]
        public SmartLinkDataRow[] Items { get { return items; } set { items = value ?? new SmartLinkDataRow[0]; } }
    }
}
