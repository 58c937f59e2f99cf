/*
 * Door record of eight plain string fields that XmlSerializer reads and writes under the Door root
 * name, the same root name DoorDto uses.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
	[XmlRoot(ElementName="Door", IsNullable = false)]
	public class DoorControllerDto
	{
		/// <summary>
		/// One shared instance built by the constructor, so its strings are empty rather than null;
		/// its setters are public, so a write through Empty is seen by every holder.
		/// </summary>
		public static readonly DoorControllerDto Empty = new DoorControllerDto();

		/// <summary>
		/// Non-null defaults make XmlSerializer write every element, even an empty one, instead of
		/// omitting null strings.
		/// </summary>
		public DoorControllerDto()
		{
			Number = string.Empty;
			PrimaryName = string.Empty;
			SecondaryName = string.Empty;
			DoorType = string.Empty;
			LockType = string.Empty;
			Contact = string.Empty;
			RequestExit = string.Empty;
			SameDoor = "False";
		}

		[XmlElement(ElementName="Number")]
		public string Number { get; set; }

		[XmlElement(ElementName="PrimaryName")]
		public string PrimaryName { get; set; }

		[XmlElement(ElementName="SecondaryName")]
		public string SecondaryName { get; set; }

		[XmlElement(ElementName="DoorType")]
		public string DoorType { get; set; }

		[XmlElement(ElementName="LockType")]
		public string LockType { get; set; }

		[XmlElement(ElementName="Contact")]
		public string Contact { get; set; }

		[XmlElement(ElementName="RequestExit")]
		public string RequestExit { get; set; }

		[XmlElement(ElementName="SameDoor")]
		public string SameDoor { get; set; }
	}
}
