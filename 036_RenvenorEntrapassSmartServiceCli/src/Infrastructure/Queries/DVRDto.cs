/*
 * Maps one DVR element of the service's XML to an object: its key, an optional description and a
 * brand held in an enum serialization wrapper.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "DVR", IsNullable = false, Namespace = "")]
	public class DVRDto : DataComponentDto
	{
		[XmlElement(ElementName = "PkData")]
		public int PkData { get; set; }

		[XmlElement(ElementName = "Description")]
		public string Description { get; set; }

		[XmlElement(ElementName = "Brand")]
		public EnumSerializer<DVRBrands> Brand { get; set; }

		/// <summary>
		/// XmlSerializer calls this method by name and omits Description when it returns false.
		/// PkData and Brand have no such method, so this class always writes them.
		/// </summary>
		public bool ShouldSerializeDescription()
		{
			return Description != null;
		}
	}
}
