/*
 * Gives the Workspace XML root its own type; it adds no members and carries only what
 * DataComponentDto defines.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "Workspace", IsNullable = false, Namespace = "")]
	public class WorkspaceDto : DataComponentDto { }
}
