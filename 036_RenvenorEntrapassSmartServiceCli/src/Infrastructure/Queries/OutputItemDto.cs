/*
 * Extends DeviceItemDto with the output's Mode and SelectDoor enum elements under the OutputItem
 * root.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true), XmlRoot(ElementName = "OutputItem", IsNullable = false, Namespace = "")]
	public class OutputItemDto : DeviceItemDto
	{
		/// <summary>
		/// Neither property is nullable or has a ShouldSerialize method, so nothing here lets the
		/// serializer skip them.
		/// </summary>
		[XmlElement(ElementName = "Mode")]
		public EnumSerializer<Entrapass.SmartService.Client.Business.Models.OperationModes> Mode { get; set; }

		[XmlElement(ElementName = "SelectDoor")]
		public EnumSerializer<Entrapass.SmartService.Client.Business.Models.SelectDoors> SelectDoor { get; set; }
	}
}
