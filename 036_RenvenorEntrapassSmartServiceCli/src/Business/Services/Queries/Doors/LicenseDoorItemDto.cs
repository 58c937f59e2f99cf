/*
 * Maps a LicenseDoorItem element for XmlSerializer: ID and State are always typed values, while
 * the LicenseDoor fields are nullable ints or strings, so each may be absent.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName="LicenseDoorItem", IsNullable = false)]
	public class LicenseDoorItemDto
	{
		[XmlElement(ElementName="ID")]
		public int Id { get; set; }

		[XmlElement(ElementName="State")]
		public StateType State { get; set; }

		/// <summary>
		/// An int? stays null when its element is missing, unlike Id, which falls back to 0, so a
		/// reader can tell an absent value from zero.
		/// </summary>
		[XmlElement(ElementName="LicenseDoorId")]
		public int? LicenseDoorId { get; set; }

		[XmlElement(ElementName="LicenseDoorNumber")]
		public string LicenseDoorNumber { get; set; }

		[XmlElement(ElementName="LicenseDoorPrimaryDescription")]
		public string LicenseDoorPrimaryDescription { get; set; }

		[XmlElement(ElementName="LicenseDoorSecondaryDescription")]
		public string LicenseDoorSecondaryDescription { get; set; }

		[XmlElement(ElementName="LicenseDoorFormatValue")]
		public string LicenseDoorFormatValue { get; set; }

		[XmlElement(ElementName="LicenseDoorContact")]
		public int? LicenseDoorContact { get; set; }

		[XmlElement(ElementName="LicenseDoorREX")]
		public int? LicenseDoorRex { get; set; }
	}
}
