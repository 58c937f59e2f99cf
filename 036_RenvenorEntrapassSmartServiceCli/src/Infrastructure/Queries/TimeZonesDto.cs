/*
 * Wraps a TimeZones root so that its TimeZone children load into one TimeZoneDto array.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "TimeZones", IsNullable = false, Namespace = "")]
    public class TimeZonesDto
    {
        /// <summary>
        /// The items sit directly under the root, with no wrapper element.
        /// </summary>
        [XmlElement(ElementName = "TimeZone", IsNullable = false, Namespace = "")]
        public TimeZoneDto[] Items { get; set; }
    }
}
