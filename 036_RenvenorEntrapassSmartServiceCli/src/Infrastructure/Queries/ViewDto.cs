/*
 * Describes one pane of a video view: its position, its type, the camera, preset, sequence or
 * graphic it shows, and scroll values. Each member is nullable and is omitted from the XML while
 * unset.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "View", IsNullable = false, Namespace = "")]
	public class ViewDto : DataComponentDto
	{
		[XmlElement(ElementName = "Position")]
		public int? Position { get; set; }

		[XmlElement(ElementName = "ViewType")]
		public int? ViewType { get; set; }

		/// <summary>
		/// PkCamera and PkGraphic can both be set at once; nothing in this class ties either one to
		/// ViewType.
		/// </summary>
		[XmlElement(ElementName = "PkCamera")]
		public int? PkCamera { get; set; }

		[XmlElement(ElementName = "Preset")]
		public int? Preset { get; set; }

		[XmlElement(ElementName = "Sequence")]
		public int? Sequence { get; set; }

		[XmlElement(ElementName = "PkGraphic")]
		public int? PkGraphic { get; set; }

		/// <summary>
		/// HScroll and VScroll are plain int? values with no range checks here.
		/// </summary>
		[XmlElement(ElementName = "HScroll")]
		public int? HScroll { get; set; }

		[XmlElement(ElementName = "VScroll")]
		public int? VScroll { get; set; }

		/// <summary>
		/// Returns false only for null, so a Position of 0 is still written.
		/// </summary>
		public bool ShouldSerializePosition()
		{
			return Position != null;
		}

		public bool ShouldSerializeViewType()
		{
			return ViewType != null;
		}

		public bool ShouldSerializePkCamera()
		{
			return PkCamera != null;
		}

		public bool ShouldSerializePreset()
		{
			return Preset != null;
		}

		public bool ShouldSerializeSequence()
		{
			return Sequence != null;
		}

		public bool ShouldSerializePkGraphic()
		{
			return PkGraphic != null;
		}

		public bool ShouldSerializeHScroll()
		{
			return HScroll != null;
		}

		public bool ShouldSerializeVScroll()
		{
			return VScroll != null;
		}
	}
}
