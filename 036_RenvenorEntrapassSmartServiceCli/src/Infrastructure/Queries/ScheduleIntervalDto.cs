/*
 * Describes one interval of a schedule under the ScheduleInterval root: an interval number, start
 * and end values, and eleven day flags, seven for weekdays and four for holidays. None of its
 * properties has a ShouldSerialize method or is nullable, so every element is written each time,
 * and any element missing on read keeps its default. Instances of it are held in
 * ScheduleDto.Intervals.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="ScheduleInterval", IsNullable=false, Namespace="")]
    public class ScheduleIntervalDto : DataComponentDto
    {
        [System.Xml.Serialization.XmlElementAttribute("IntervalID")]
        public int IntervalID { get; set; }

        /// <summary>
        /// StartTime and EndTime are plain integers; nothing in this class checks that the start
        /// comes before the end.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("StartTime")]
        public int StartTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("EndTime")]
        public int EndTime { get; set; }

        /// <summary>
        /// The day flags are not nullable, so no day can be left out; each one is always sent with
        /// some value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Sunday")]
        public BooleanXmlSerializable Sunday { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Monday")]
        public BooleanXmlSerializable Monday { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Tuesday")]
        public BooleanXmlSerializable Tuesday { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Wednesday")]
        public BooleanXmlSerializable Wednesday { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Thursday")]
        public BooleanXmlSerializable Thursday { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Friday")]
        public BooleanXmlSerializable Friday { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Saturday")]
        public BooleanXmlSerializable Saturday { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Holiday1")]
        public BooleanXmlSerializable Holiday1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Holiday2")]
        public BooleanXmlSerializable Holiday2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Holiday3")]
        public BooleanXmlSerializable Holiday3 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Holiday4")]
        public BooleanXmlSerializable Holiday4 { get; set; }
    }
}
