/*
 * Maps the root element of an output list, such as the reply read by
 * GetOutputsByControllerCommandQuery, and collects each child entry in Items.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true), XmlRoot(ElementName = "ArrayOfLightComponentOfOutput", IsNullable = false, Namespace = "")]
	public class ArrayOfLightComponentOfOutputDto : ArrayOfLightComponentDto
	{
		/// <summary>
		/// The repeated LightComponentOfOutput elements sit directly under the root, with no
		/// wrapper element around them.
		/// </summary>
		[XmlElement(ElementName = "LightComponentOfOutput")]
		public LightComponentOfOutputDto[] Items { get; set; }
	}
}
