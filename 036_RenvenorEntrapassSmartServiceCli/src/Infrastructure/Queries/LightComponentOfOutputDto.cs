/*
 * Adds no members of its own and only gives the base light component the LightComponentOfOutput
 * root element name.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true), XmlRoot(ElementName = "LightComponentOfOutput", IsNullable = false, Namespace = "")]
	public class LightComponentOfOutputDto : LightComponentDto
	{
	}
}
