/*
 * Holds a TimeZones reply as its repeated TimeZone elements, which sit directly under the root and
 * are read into Items in document order.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Systems
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "TimeZones", IsNullable = false)]
    public class ArrayOfTimeZoneDto
    {
        [XmlElement("TimeZone")]
        public TimeZoneDto[] Items { get; set; }
    }
}
