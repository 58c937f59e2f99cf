using System.Xml.Serialization;
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable ClassNeverInstantiated.Global

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Outputs
{
	[XmlRoot(ElementName = "DoorOutputs", IsNullable = false)]
	[XmlType(AnonymousType = true)]
	public class ArrayOfDoorOutputDto
	{
		/// <summary>
		/// Each "DoorOutput" child element becomes one item. If there are no children, Items stays
		/// null rather than an empty array.
		/// </summary>
		[XmlElement("DoorOutput")]
		public DoorOutputDto[] Items { get; set; }
	}
}
