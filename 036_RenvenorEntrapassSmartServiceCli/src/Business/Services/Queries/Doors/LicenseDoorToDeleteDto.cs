/*
 * The root name keeps the lower-case t in LicenseDoortoDelete; the element holds ID, State and an
 * optional DoorID.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName="LicenseDoortoDelete", IsNullable = false)]
	public class LicenseDoorToDeleteDto
	{
		[XmlElement(ElementName="ID")]
		public int Id { get; set; }

		[XmlElement(ElementName="State")]
		public StateType State { get; set; }

		[XmlElement(ElementName="DoorID")]
		public int? DoorId { get; set; }
	}
}
