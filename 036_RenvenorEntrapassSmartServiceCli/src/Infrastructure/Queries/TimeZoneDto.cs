/*
 * Holds one TimeZone XML record: an integer index and a name that is written only when non-null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "TimeZone", IsNullable = false, Namespace = "")]
    public class TimeZoneDto : DataComponentDto
    {
        /// <summary>
        /// TimeZoneIndex is a plain int, so a missing element deserializes to 0.
        /// </summary>
        [XmlElement(ElementName = "TimeZoneIndex")]
        public int TimeZoneIndex { get; set; }

        [XmlElement(ElementName = "TimeZoneName")]
        public string TimeZoneName { get; set; }

        public bool ShouldSerializeTimeZoneName()
        {
            return TimeZoneName != null;
        }
    }
}
