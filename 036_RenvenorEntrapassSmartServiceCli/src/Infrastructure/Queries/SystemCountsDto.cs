/*
 * Receives a SystemCounts XML element that lists how many of each kind of object the system holds,
 * with one nullable integer per kind.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SystemCounts", IsNullable = false, Namespace = "")]
    public class SystemCountsDto
    {
        /// <summary>
        /// An unnamed XmlElement uses the property name as the element name, so renaming any of
        /// these properties changes the XML it matches. Each count is an int?, so an element absent
        /// from the response reads as null rather than 0.
        /// </summary>
        [XmlElement]
        public int? ClusterCount { get; set; }

        [XmlElement]
        public int? SiteCount { get; set; }

        [XmlElement]
        public int? ControllerCount { get; set; }

        [XmlElement]
        public int? DoorCount { get; set; }

        [XmlElement]
        public int? CardCount { get; set; }

        [XmlElement]
        public int? PanelCount { get; set; }

        [XmlElement]
        public int? OperatorCount { get; set; }

        [XmlElement]
        public int? ReportCount { get; set; }

        [XmlElement]
        public int? AccessLevelCount { get; set; }

        [XmlElement]
        public int? ScheduleCount { get; set; }

        [XmlElement]
        public int? GoPassCount { get; set; }

        [XmlElement]
        public int? ActionSchedulerCount { get; set; }
    }
}
