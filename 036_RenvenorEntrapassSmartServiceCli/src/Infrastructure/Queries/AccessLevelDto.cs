/*
 * Describes the XML of one access level: the body that AddAccessLevelCommandQuery posts and
 * UpdateAccessLevelCommandQuery puts, and the reply GetAccessLevelByIdCommandQuery reads. While
 * writing, XmlSerializer calls the ShouldSerialize method that matches each optional property, so
 * values left unset are dropped from the output.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(ElementName = "AccessLevel", IsNullable = false, Namespace = "")]
	public class AccessLevelDto: DataComponentDto
	{
		/// <summary>
		/// Plain int with no ShouldSerialize method, so it is always written, and is written as 0
		/// when never set.
		/// </summary>
		[XmlElement(ElementName = "GatewaySiteID")]
		public int GatewaySiteID { get; set; }

		[XmlElement( ElementName = "AllSchedule" )]
		public int? AllSchedule { get; set; }
		
		[XmlElement( ElementName = "AllFloorGroup" )]
		public int? AllFloorGroup { get; set; }
		
		[XmlElement( ElementName = "AllValid" )]
		public BooleanXmlSerializable? AllValid { get; set; }
		
		[XmlElement( ElementName = "DefaultScheduleID" )]
		public int? DefaultScheduleID { get; set; }
		
		[XmlElement( ElementName = "DefaultFloorGroupID" )]
		public int? DefaultFloorGroupID { get; set; }
		
		[XmlElement( ElementName = "PrimaryName" )]
		public string PrimaryName { get; set; }
		
		[XmlElement( ElementName = "SecondaryName" )]
		public string SecondaryName { get; set; }
		
		[XmlElement( ElementName = "Comment" )]
		public string Comment { get; set; }

		/// <summary>
		/// Written as an AccessLevelItems wrapper element that holds one AccessLevelItem element
		/// for each list entry.
		/// </summary>
		[XmlArray("AccessLevelItems")]
		[XmlArrayItem("AccessLevelItem")]
		public List<AccessLevelItemDto> AccessLevelItems { get; set; }

		/// <summary>
		/// XmlSerializer finds these methods by name, so renaming a property without renaming its
		/// method stops the skipping.
		/// </summary>
		public bool ShouldSerializeAllSchedule()
		{
			return AllSchedule.HasValue;
		}
		public bool ShouldSerializeAllFloorGroup()
		{
			return AllFloorGroup.HasValue;
		}
		public bool ShouldSerializeAllValid()
		{
			return AllValid.HasValue;
		}
		public bool ShouldSerializeDefaultScheduleID()
		{
			return DefaultScheduleID.HasValue;
		}
		public bool ShouldSerializeDefaultFloorGroupID()
		{
			return DefaultFloorGroupID.HasValue;
		}
		/// <summary>
		/// Strings are checked for null only, so an empty string is still written as an empty
		/// element.
		/// </summary>
		public bool ShouldSerializePrimaryName()
		{
			return PrimaryName != null;
		}
		public bool ShouldSerializeSecondaryName()
		{
			return SecondaryName != null;
		}
		public bool ShouldSerializeComment()
		{
			return Comment != null;
		}
	}
}
