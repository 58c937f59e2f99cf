/*
 * List reply of the all, by-owner and by-site access level queries: each
 * LightComponentOfAccessLevel element directly under the root becomes one Items entry.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(ElementName = "ArrayOfLightComponentOfAccessLevel", IsNullable = false, Namespace = "")]
	public class ArrayOfLightComponentOfAccessLevelDto : ArrayOfLightComponentDto
	{
		[XmlElement(ElementName = "LightComponentOfAccessLevel")]
		public LightComponentOfAccessLevelDto[] Items { get; set; }
	}
}
