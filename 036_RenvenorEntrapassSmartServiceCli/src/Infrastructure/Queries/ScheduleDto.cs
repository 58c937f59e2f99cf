/*
 * Describes a schedule under the Schedule root: a gateway site identifier, two names, two optional
 * flags and its list of intervals, on top of DataComponentDto. Names and flags are written only
 * when set. GatewaySiteID is always written and reads as 0 if absent.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Schedule", IsNullable=false, Namespace="")]
    public class ScheduleDto: DataComponentDto
    {
        [System.Xml.Serialization.XmlElementAttribute("GatewaySiteID")]
        public int GatewaySiteID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PrimaryName")]
        public string PrimaryName { get; set; }
        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("SecondaryName")]
        public string SecondaryName { get; set; }
        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        /// <summary>
        /// A null AllValid or Extended leaves the element out rather than sending a value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AllValid")]
        public System.Nullable<BooleanXmlSerializable> AllValid { get; set; }
        public bool ShouldSerializeAllValid()
        {
            return this.AllValid.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("Extended")]
        public System.Nullable<BooleanXmlSerializable> Extended { get; set; }
        public bool ShouldSerializeExtended()
        {
            return this.Extended.HasValue;
        }

        /// <summary>
        /// XmlArray and XmlArrayItem nest the list: an Intervals element wraps one ScheduleInterval
        /// element per entry, so two entries give one Intervals element holding two
        /// ScheduleInterval elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("Intervals")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ScheduleInterval")]
        public List<ScheduleIntervalDto> Intervals { get; set; }
    }
}
