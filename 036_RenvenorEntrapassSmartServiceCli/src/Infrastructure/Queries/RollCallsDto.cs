/*
 * Holds the RollCalls document, whose RollCall entries map to Items.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RollCalls", IsNullable=false, Namespace="")]
    public class RollCallsDto
    {
        /// <summary>
        /// The array is flattened, so RollCall elements appear directly under the root.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RollCall", IsNullable=false, Namespace="")]
        public RollCallDto[] Items { get; set; }
    }
}
