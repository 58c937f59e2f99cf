/*
 * Root ArrayOfLightComponentOfHoliday element, extending ArrayOfLightComponentDto, whose
 * LightComponentOfHoliday children each become one Items entry, with no wrapping element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfHoliday", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfHolidayDto : ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfHoliday")]
        public LightComponentOfHolidayDto[] Items
        {
            get; set;
        }
    }
}
