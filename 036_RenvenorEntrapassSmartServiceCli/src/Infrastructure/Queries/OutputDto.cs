/*
 * Maps one output record to and from XML under the root element Output, adding names, comment,
 * flags and integer fields to the DataComponentDto base. Each property here is nullable and has a
 * matching ShouldSerialize method, so only the fields that hold a value are written.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true), XmlRoot(ElementName = "Output", IsNullable = false, Namespace = "")]
	public class OutputDto : DataComponentDto
	{
		[XmlElement(ElementName = "Comment")]
		public string Comment { get; set; }

		[XmlElement(ElementName = "PrimaryName")]
		public string PrimaryName { get; set; }

		[XmlElement(ElementName = "SecondaryName")]
		public string SecondaryName { get; set; }

		/// <summary>
		/// Define uses BooleanXmlSerializable? so that false and unset stay distinct: false is
		/// written, null is not.
		/// </summary>
		[XmlElement(ElementName = "Define")]
		public BooleanXmlSerializable? Define { get; set; }

		[XmlElement(ElementName = "Graphic")]
		public int? Graphic { get; set; }

		[XmlElement(ElementName = "VideoView")]
		public int? VideoView { get; set; }

		[XmlElement(ElementName = "ParentId")]
		public int? ParentId { get; set; }

		[XmlElement(ElementName = "SIACode")]
		public string SIACode { get; set; }

		[XmlElement(ElementName = "NoExtendedSchedule")]
		public BooleanXmlSerializable? NoExtendedSchedule { get; set; }


		/// <summary>
		/// XmlSerializer calls this before writing Comment; an empty string is still written, and
		/// only null is skipped.
		/// </summary>
		public bool ShouldSerializeComment()
		{
			return Comment != null;
		}

		public bool ShouldSerializePrimaryName()
		{
			return PrimaryName != null;
		}

		public bool ShouldSerializeSecondaryName()
		{
			return SecondaryName != null;
		}

		public bool ShouldSerializeDefine()
		{
			return Define != null;
		}

		public bool ShouldSerializeGraphic()
		{
			return Graphic != null;
		}

		public bool ShouldSerializeVideoView()
		{
			return VideoView != null;
		}

		public bool ShouldSerializeParentId()
		{
			return ParentId != null;
		}

		public bool ShouldSerializeSIACode()
		{
			return SIACode != null;
		}

		public bool ShouldSerializeNoExtendedSchedule()
		{
			return NoExtendedSchedule != null;
		}
	}
}
