/*
 * A list of elevator-floor light components. Because Items is an XmlElement array rather than an
 * XmlArray, each LightComponentOfElevatorFloor child sits directly under the root with no extra
 * wrapper element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfElevatorFloor", IsNullable = false, Namespace = "")]
    public class ArrayOfLightComponentOfElevatorFloorDto : ArrayOfLightComponentDto
    {

        [XmlElement(ElementName = "LightComponentOfElevatorFloor")]
        public LightComponentOfElevatorFloorDto[] Items { get; set; }
    }
}
