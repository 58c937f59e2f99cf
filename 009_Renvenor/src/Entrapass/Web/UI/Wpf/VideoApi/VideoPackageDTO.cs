/*
 * Holds one VideoPackage entry, a numeric vendor and two version strings, each read from a
 * same-named child element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.Web.UI.Wpf.VideoApi
{
	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(ElementName = "VideoPackage", IsNullable = false)]
	public class VideoPackageDTO
	{
		public int Vendor { get; set; }

		public string PelreriaDLLVersion { get; set; }

		public string VendorAPIVersion { get; set; }
	}
}
