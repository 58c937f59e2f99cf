/*
 * Maps the ArrayOfLightComponentOfPanel root element, which extends ArrayOfLightComponentDto. Each
 * LightComponentOfPanel child element becomes one entry of Items, with no wrapper element around
 * them.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfPanel", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfPanelDto:ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfPanel")]
        public LightComponentOfPanelDto[] Items { get; set; }
    }
}
