/*
 * Root ArrayOfLightComponentOfPartition element, extending ArrayOfLightComponentDto, whose
 * LightComponentOfPartition children each become one Items entry, with no wrapping element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfPartition", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfPartitionDto : ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfPartition")]
        public LightComponentOfPartitionDto[] Items
        {
            get; set;
        }
    }
}
