/*
 * Root ArrayOfLightComponentOfDataRoot element, extending ArrayOfLightComponentDto, whose
 * LightComponentOfDataRoot children each become one Items entry, with no wrapping element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfDataRoot", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfDataRootDto : ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfDataRoot")]
        public LightComponentOfDataRootDto[] Items
        {
            get; set;
        }
    }
}
