/*
 * Maps a Holiday XML element: two names, a date, recurrence and system flags, a system range and a
 * list of holiday items. Each scalar property has a ShouldSerialize method, so XmlSerializer
 * writes it only when it is not null.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName="Holiday", IsNullable=false, Namespace="")]
    public class HolidayDto : DataComponentDto
    {
        [XmlElement(ElementName="PrimaryName")]
        public string PrimaryName { get; set; }


        [XmlElement(ElementName="SecondaryName")]
        public string SecondaryName { get; set; }


        /// <summary>
        /// The date stays a string, so this class does no date parsing or time-zone handling.
        /// </summary>
        [XmlElement(ElementName="HolidayDate")]
        public string HolidayDate { get; set; }


        [XmlElement(ElementName="HolidayRecurring")]
        public BooleanXmlSerializable? HolidayRecurring { get; set; }


        [XmlElement(ElementName="HolidaySystem")]
        public BooleanXmlSerializable? HolidaySystem { get; set; }


        /// <summary>
        /// Uses the same EnumSerializer&lt;HolidayRangeType&gt; wrapper as
        /// HolidayItemDto.HolidayRange, so both levels share one set of range values.
        /// </summary>
        [XmlElement(ElementName="HolidaySystemRange")]
        public EnumSerializer<HolidayRangeType>? HolidaySystemRange { get; set; }


        /// <summary>
        /// XmlArray with XmlArrayItem nests each item as a HolidayItem element inside a single
        /// HolidayItems wrapper; the list has no ShouldSerialize method.
        /// </summary>
        [XmlArray(ElementName="HolidayItems")]
        [XmlArrayItem(ElementName="HolidayItem")]
        public List<HolidayItemDto> HolidayItems { get; set; }

        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        public bool ShouldSerializeHolidayDate()
        {
            return HolidayDate != null;
        }

        public bool ShouldSerializeHolidayRecurring()
        {
            return HolidayRecurring != null;
        }

        public bool ShouldSerializeHolidaySystem()
        {
            return HolidaySystem != null;
        }

        public bool ShouldSerializeHolidaySystemRange()
        {
            return HolidaySystemRange != null;
        }
    }
}
