/*
 * Wraps the VirtualKeypads root; each repeated VirtualKeypad child becomes one Items entry, with
 * no container element between them.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "VirtualKeypads", IsNullable = false, Namespace = "")]
	public class VirtualKeypadsDto
	{
		[XmlElement(ElementName = "VirtualKeypad", IsNullable = false, Namespace = "")]
		public VirtualKeypadDto[] Items { get; set; }
	}
}
