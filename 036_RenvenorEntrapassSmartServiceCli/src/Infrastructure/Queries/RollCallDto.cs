/*
 * Pairs a roll call index with its name under the RollCall root; the index is always written, and
 * the name only when it is not null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RollCall", IsNullable=false, Namespace="")]
    public class RollCallDto
    {
        /// <summary>
        /// When the element is missing on read, the index defaults to 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RollCallIndex")]
        public int RollCallIndex { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RollCallName")]
        public string RollCallName { get; set; }
        public bool ShouldSerializeRollCallName()
        {
            return RollCallName != null;
        }
    }
}
