/*
 * Root ArrayOfLightComponentOfReaderTemplate element, extending ArrayOfLightComponentDto, whose
 * LightComponentOfReaderTemplate children each become one Items entry, with no wrapping element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfReaderTemplate", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfReaderTemplateDto : ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfReaderTemplate")]
        public LightComponentOfReaderTemplateDto[] Items
        {
            get; set;
        }
    }
}
