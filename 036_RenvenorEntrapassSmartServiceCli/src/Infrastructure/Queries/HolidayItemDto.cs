/*
 * Maps one HolidayItem element, pairing a gateway site id with a holiday range; both are nullable,
 * and their ShouldSerialize methods make XmlSerializer skip them when null.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName="HolidayItem", IsNullable=false, Namespace="")]
    public class HolidayItemDto : DataComponentDto
    {
        /// <summary>
        /// A nullable int, so a missing element stays null rather than becoming zero.
        /// </summary>
        [XmlElement(ElementName="GatewaySiteID")]
        public int? GatewaySiteID { get; set; }


        [XmlElement(ElementName="HolidayRange")]
        public EnumSerializer<HolidayRangeType>? HolidayRange { get; set; }

        public bool ShouldSerializeGatewaySiteID()
        {
            return GatewaySiteID != null;
        }

        public bool ShouldSerializeHolidayRange()
        {
            return HolidayRange != null;
        }
    }
}
