/*
 * XML shape of a RelayItem element: the id, number, names and two schedule ids are plain values,
 * while State and Mode are read into model enum types. Unlike RelayDto, schedules arrive here as
 * numeric ids rather than strings.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Relays
{
	[XmlRoot(ElementName = "RelayItem", IsNullable = false)]
	[XmlType(AnonymousType = true)]
	public class RelayItemDto
	{
		[XmlElement(ElementName = "ID")]
		public int Id { get; set; }

		[XmlElement(ElementName = "State")]
		public StateType State { get; set; }

		[XmlElement(ElementName = "Number")]
		public int Number { get; set; }

		[XmlElement(ElementName = "PrimaryName")]
		public string PrimaryName { get; set; }

		[XmlElement(ElementName = "SecondaryName")]
		public string SecondaryName { get; set; }

		[XmlElement(ElementName = "Mode")]
		public OperationModeType Mode { get; set; }

		/// <summary>
		/// The XML names end in ID while the properties end in Id; the XmlElement names keep the
		/// XML casing.
		/// </summary>
		[XmlElement(ElementName = "ActivationScheduleID")]
		public int ActivationScheduleId { get; set; }

		[XmlElement(ElementName = "DisableScheduleID")]
		public int DisableScheduleId { get; set; }
	}
}
