/*
 * Root ArrayOfLightComponentOfSchedule element, extending ArrayOfLightComponentDto, whose
 * LightComponentOfSchedule children each become one Items entry, with no wrapping element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfSchedule", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfScheduleDto : ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfSchedule")]
        public LightComponentOfScheduleDto[] Items
        {
            get; set;
        }
    }
}
