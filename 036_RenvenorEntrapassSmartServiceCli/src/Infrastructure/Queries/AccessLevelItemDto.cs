/*
 * Holds one AccessLevelItem entry of AccessLevelDto.AccessLevelItems, and each of its four
 * optional values is written only when it holds a value.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(ElementName = "AccessLevelItem", IsNullable = false, Namespace = "")]
	public class AccessLevelItemDto: DataComponentDto
	{
		[XmlElement( ElementName = "FloorGroupID")]
		public int? FloorGroupID { get; set; }
		
		[XmlElement( ElementName = "DoorID" )]
		public int? DoorID { get; set; }
		
		[XmlElement( ElementName = "ScheduleID" )]
		public int? ScheduleID { get; set; }
		
		[XmlElement( ElementName = "AllowExtendedSchedule" )]
		public BooleanXmlSerializable? AllowExtendedSchedule { get; set; }

		/// <summary>
		/// On a nullable value type, != null is the same test as the HasValue calls in
		/// AccessLevelDto.
		/// </summary>
		public bool ShouldSerializeFloorGroupID()
		{
			return FloorGroupID != null;
		}
		public bool ShouldSerializeDoorID()
		{
			return DoorID != null;
		}
		public bool ShouldSerializeScheduleID()
		{
			return ScheduleID != null;
		}
		public bool ShouldSerializeAllowExtendedSchedule()
		{
			return AllowExtendedSchedule != null;
		}
	}
}
