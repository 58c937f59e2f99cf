/*
 * Root ArrayOfLightComponentOfReport element, extending ArrayOfLightComponentDto, whose
 * LightComponentOfReport children each become one Items entry, with no wrapping element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfReport", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfReportDto : ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfReport")]
        public LightComponentOfReportDto[] Items
        {
            get; set;
        }
    }
}
