/*
 * Wraps the DVRs root element; each DVR child becomes one entry of Items.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "DVRs", IsNullable = false, Namespace = "")]
	public class DVRsDto
	{
		/// <summary>
		/// XmlElement on an array flattens it, so the DVR elements sit directly under DVRs with no
		/// extra container.
		/// </summary>
		[XmlElement(ElementName = "DVR", IsNullable = false, Namespace = "")]
		public DVRDto[] Items { get; set; }
	}
}
