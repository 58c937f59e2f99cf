/*
 * Adds only the LightComponentOfDoor root name, with no namespace, to the members inherited from
 * LightComponentDto.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "LightComponentOfDoor", Namespace = "", IsNullable = false)]
	public class LightComponentOfDoorDto: LightComponentDto
	{
	}
}
