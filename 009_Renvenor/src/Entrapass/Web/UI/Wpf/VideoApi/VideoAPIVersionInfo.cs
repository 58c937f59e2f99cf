/*
 * XmlSerializer model for a VideoAPIVersionInfo root element, collecting its repeated VideoPackage
 * children into one list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.Web.UI.Wpf.VideoApi
{
	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(ElementName = "VideoAPIVersionInfo", IsNullable = false)]
	public class VideoAPIVersionInfo
	{

		/// <summary>
		/// No wrapper element: each VideoPackage child sits directly under the root.
		/// </summary>
		[XmlElement("VideoPackage", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public List<VideoPackageDTO> VideoPackages { get; set; }
	}
}
