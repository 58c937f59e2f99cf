/*
 * Root ArrayOfLightComponentOfFloorGroup element, extending ArrayOfLightComponentDto, whose
 * LightComponentOfFloorGroup children each become one Items entry, with no wrapping element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfFloorGroup", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfFloorGroupDto : ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfFloorGroup")]
        public LightComponentOfFloorGroupDto[] Items
        {
            get; set;
        }
    }
}
