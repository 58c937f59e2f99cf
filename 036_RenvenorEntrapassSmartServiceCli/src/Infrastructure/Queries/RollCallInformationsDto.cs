/*
 * Holds the RollCallInformations document, a flat sequence of RollCallInformation entries.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RollCallInformations", IsNullable=false, Namespace="")]
    public class RollCallInformationsDto
    {
        /// <summary>
        /// Entries sit directly under the root with no wrapper element around them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RollCallInformation", IsNullable=false, Namespace="")]
        public RollCallInformationDto[] Items { get; set; }
    }
}
