/*
 * XML shape of an OutputItem element: the id, number and two names are plain values, while State,
 * Mode and SelectDoor are read into model enum types. AnonymousType stops XmlSerializer from
 * emitting a named schema type, and only ID differs from its property name.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Outputs
{
	[XmlRoot(ElementName = "OutputItem", IsNullable = false)]
	[XmlType(AnonymousType = true)]
	public class OutputItemDto
	{
		[XmlElement(ElementName = "ID")]
		public int Id { get; set; }

		/// <summary>
		/// Typed as a model enum, whereas RelayDto and PanelComponentDto keep State as a raw
		/// string.
		/// </summary>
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

		[XmlElement(ElementName = "SelectDoor")]
		public SelectDoorType SelectDoor { get; set; }
	}
}
