/*
 * Maps a ZoneDetails element holding a key and a description, each omitted from the XML while
 * null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "ZoneDetails", IsNullable = false, Namespace = "")]
	public class ZoneDetailsDto : DataComponentDto
	{
		/// <summary>
		/// PkData is a string here, not the int used by DVRDto and VirtualKeypadDto, so it can be
		/// null and is then left out.
		/// </summary>
		[XmlElement(ElementName = "PkData")]
		public string PkData { get; set; }

		[XmlElement(ElementName = "Description")]
		public string Description { get; set; }

		public bool ShouldSerializePkData()
		{
			return PkData != null;
		}

		public bool ShouldSerializeDescription()
		{
			return Description != null;
		}
	}
}
