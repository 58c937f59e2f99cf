/*
 * XML shape of a PanelComponent element, read by GetPanelComponentCommandQuery and sent back whole
 * by UpdatePanelComponentCommandQuery. AnonymousType stops XmlSerializer from emitting a named
 * schema type.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Panels
{
	[XmlRoot(ElementName = "PanelComponent", IsNullable = false)]
	[XmlType(AnonymousType = true)]
	public class PanelComponentDto
	{
		/// <summary>
		/// Id also picks the URL for updates, so changing it before an update targets a different
		/// component.
		/// </summary>
		[XmlElement(ElementName = "ID")]
		public int Id { get; set; }

		[XmlElement(ElementName = "PrimaryName")]
		public string PrimaryName { get; set; }

		[XmlElement(ElementName = "SecondaryName")]
		public string SecondaryName { get; set; }

		[XmlElement(ElementName = "Define")]
		public string Define { get; set; }

		/// <summary>
		/// ParentId is an int, so a reply without this element reads as 0.
		/// </summary>
		[XmlElement(ElementName = "ParentId")]
		public int ParentId { get; set; }

		[XmlElement(ElementName = "Graphic")]
		public string Graphic { get; set; }

		[XmlElement(ElementName = "VideoView")]
		public string VideoView { get; set; }

		[XmlElement(ElementName = "Session")]
		public string Session { get; set; }

		[XmlElement(ElementName = "State")]
		public string State { get; set; }
	}
}
