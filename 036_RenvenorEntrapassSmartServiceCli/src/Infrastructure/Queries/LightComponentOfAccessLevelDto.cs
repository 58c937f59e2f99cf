/*
 * One entry of the access level list reply, adding nothing to LightComponentDto but its element
 * name.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType( AnonymousType = true )]
	[XmlRootAttribute( ElementName = "LightComponentOfAccessLevel", IsNullable = false, Namespace = "" )]
	public class LightComponentOfAccessLevelDto : LightComponentDto
	{
	}
}
