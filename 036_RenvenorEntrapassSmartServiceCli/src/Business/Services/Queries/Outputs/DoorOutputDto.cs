/*
 * XML shape of one door output (OutputId, Description, OutputType), used as the element type of
 * ArrayOfDoorOutputDto.Items when GetOutputListCommandQuery reads a door's outputs.
 */
using System.Xml.Serialization;
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Outputs
{
	[XmlRoot(ElementName = "Output", IsNullable = false)]
	public class DoorOutputDto
	{
		/// <summary>
		/// Empty is a single shared instance, so its settable properties are seen by every user of
		/// Empty.
		/// </summary>
		public static readonly DoorOutputDto Empty = new DoorOutputDto();

		/// <summary>
		/// XmlSerializer runs this constructor before reading, so an element missing from the reply
		/// keeps these defaults; for example, no OutputType element gives "Undefined".
		/// </summary>
		public DoorOutputDto()
		{
			OutputId = 0;
			Description = string.Empty;
			OutputType = "Undefined";
		}

		[XmlElement(ElementName = "OutputId")]
		public int OutputId { get; set; }

		[XmlElement(ElementName = "Description")]
		public string Description { get; set; }

		[XmlElement(ElementName = "OutputType")]
		public string OutputType { get; set; }
	}
}
