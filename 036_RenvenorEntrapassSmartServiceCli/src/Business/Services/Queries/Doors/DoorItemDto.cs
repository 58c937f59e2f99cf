/*
 * Typed door list entry read by XmlSerializer from a DoorItem element: Number is an int, DoorType
 * and LockType are enums, and the four yes/no elements go through BooleanXmlSerializable instead
 * of raw text, unlike the all-string DoorControllerDto.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;
using BooleanXmlSerializable = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.BooleanXmlSerializable;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName="DoorItem", IsNullable = false)]
	public class DoorItemDto
	{
		[XmlElement(ElementName="ID")]
		public int Id { get; set; }

		[XmlElement(ElementName="State")]
		public StateType State { get; set; }

		/// <summary>
		/// A missing Number leaves 0, and non-integer text makes deserialization throw.
		/// </summary>
		[XmlElement(ElementName="Number")]
		public int Number { get; set; }

		[XmlElement(ElementName="PrimaryName")]
		public string PrimaryName { get; set; }

		[XmlElement(ElementName="SecondaryName")]
		public string SecondaryName { get; set; }

		/// <summary>
		/// XmlSerializer maps enum elements by each member's serialized name, so text matching no
		/// DoorTypes or LockTypes member makes the whole read throw.
		/// </summary>
		[XmlElement(ElementName="DoorType")]
		public DoorTypes DoorType { get; set; }

		[XmlElement(ElementName="LockType")]
		public LockTypes LockType { get; set; }

		[XmlElement(ElementName="Contact")]
		public BooleanXmlSerializable Contact { get; set; }

		[XmlElement(ElementName="RequestExit")]
		public BooleanXmlSerializable RequestExit { get; set; }

		[XmlElement(ElementName="SameDoor")]
		public BooleanXmlSerializable SameDoor { get; set; }

		[XmlElement(ElementName="UsePushButtonAsInput")]
		public BooleanXmlSerializable UsePushButtonAsInput { get; set; }
	}
}
