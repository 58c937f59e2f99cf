/*
 * Maps the ArrayOfLightComponentOfPanelComponent root element, which extends
 * ArrayOfLightComponentDto. Many of the list queries here, such as those for panel components,
 * groups, partitions and points, read their replies into this type.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfPanelComponent", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfPanelComponentDto:ArrayOfLightComponentDto
    {
        /// <summary>
        /// Each LightComponentOfPanelComponent child element becomes one entry of this array.
        /// </summary>
        [XmlElement(ElementName = "LightComponentOfPanelComponent")]
        public LightComponentOfPanelComponentDto[] Items { get; set; }
    }
}
