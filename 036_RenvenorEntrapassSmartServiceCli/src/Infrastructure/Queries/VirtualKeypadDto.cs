/*
 * Maps one virtual keypad: its key, an optional description and the list of functions it offers,
 * each a VirtualKeypadFunctionItemDto.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "VirtualKeypad", IsNullable = false, Namespace = "")]
	public class VirtualKeypadDto : DataComponentDto
	{
		/// <summary>
		/// PkData is a plain int with no ShouldSerialize method, so it is always written, as 0 if
		/// never assigned.
		/// </summary>
		[XmlElement(ElementName = "PkData")]
		public int PkData { get; set; }

		[XmlElement(ElementName = "Description")]
		public string Description { get; set; }

		/// <summary>
		/// Written as a VirtualKeypadFunctions wrapper with one VirtualKeypadFunctionItem child per
		/// entry.
		/// </summary>
		[XmlArray(ElementName = "VirtualKeypadFunctions")]
		[XmlArrayItem(ElementName = "VirtualKeypadFunctionItem")]
		public List<VirtualKeypadFunctionItemDto> VirtualKeypadFunctions { get; set; }

		public bool ShouldSerializeDescription()
		{
			return Description != null;
		}
	}
}
