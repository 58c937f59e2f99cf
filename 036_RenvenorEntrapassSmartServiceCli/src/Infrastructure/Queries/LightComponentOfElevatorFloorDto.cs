/*
 * Adds no members to LightComponentDto. Its only job is to give the elevator-floor item its own
 * LightComponentOfElevatorFloor root name.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LightComponentOfElevatorFloor", IsNullable = false, Namespace = "")]
    public class LightComponentOfElevatorFloorDto : LightComponentDto
    {
    }
}
