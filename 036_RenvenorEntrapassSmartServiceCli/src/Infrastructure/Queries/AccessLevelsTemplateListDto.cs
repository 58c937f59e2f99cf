/*
 * Shapes the reply of GetAccessLevelsTemplateCommandQuery: under an AccessLevelsTemplateList root,
 * each AccessLevelTemplate child is read into Items, with a door, a description and two optional
 * flags.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(ElementName = "AccessLevelsTemplateList", IsNullable = false, Namespace = "")]
	public class AccessLevelsTemplateListDto
	{
		/// <summary>
		/// With XmlElement instead of XmlArray, the templates sit directly under the root with no
		/// wrapper element.
		/// </summary>
		[XmlElement(ElementName = "AccessLevelTemplate", IsNullable = false, Namespace = "")]
		public AccessLevelTemplateDto[] Items { get; set; }
	}

	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(ElementName = "AccessLevelTemplate", IsNullable = false, Namespace = "")]
	public class AccessLevelTemplateDto
	{
		/// <summary>
		/// DoorID is text here, unlike the int? DoorID of AccessLevelItemDto, so its value is kept
		/// as received and never parsed as a number.
		/// </summary>
		[XmlElement(ElementName = "DoorID")]
		public string DoorID { get; set; }

		[XmlElement( ElementName = "Description" )]
		public string Description { get; set; }
		
		[XmlElement( ElementName = "ExtendedSchedule" )]
		public BooleanXmlSerializable? ExtendedSchedule { get; set; }
		
		[XmlElement( ElementName = "ElevatorCab" )]
		public BooleanXmlSerializable? ElevatorCab { get; set; }

		public bool ShouldSerializeDoorID()
		{
			return DoorID != null;
		}
		public bool ShouldSerializeDescription()
		{
			return Description != null;
		}
		public bool ShouldSerializeExtendedSchedule()
		{
			return ExtendedSchedule != null;
		}
		public bool ShouldSerializeElevatorCab()
		{
			return ElevatorCab != null;
		}
	}
}
