/*
 * Defines the XML shapes for a version report: a root holding repeated VideoPackage elements, each
 * with a vendor number and two version strings.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "VideoAPIVersionInfo", IsNullable = false)]
    public class VideoAPIVersionInfo
    {
        /// <summary>
        /// Applying XmlElement to a list places each VideoPackage directly under the root, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("VideoPackage", Form = XmlSchemaForm.Unqualified)]
        public List<VideoPackageDTO> VideoPackages { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "VideoPackage", IsNullable = false)]
    public class VideoPackageDTO
    {
        /// <summary>
        /// With no attribute, each of these properties maps to an element of the same name.
        /// </summary>
        public int Vendor { get; set; }
        public string PelreriaDLLVersion { get; set; }
        public string VendorAPIVersion { get; set; }
    }
}
