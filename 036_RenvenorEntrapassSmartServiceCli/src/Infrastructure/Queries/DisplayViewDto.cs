using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// One camera pane of a displayed video view: its pane position, the camera and its recorder.
    /// </summary>
    public class DisplayViewDto
    {
        [XmlElement(ElementName = "Position")]
        public int Position { get; set; }

        [XmlElement(ElementName = "PkCamera")]
        public int? PkCamera { get; set; }

        [XmlElement(ElementName = "IPAddress")]
        public string IpAddress { get; set; }

        [XmlElement(ElementName = "IPPort")]
        public string IPPort { get; set; }

        [XmlElement(ElementName = "DvrVendor")]
        public string DvrVendor { get; set; }

        [XmlElement(ElementName = "DescriptionMatrixGraphic")]
        public string DescriptionMatrixGraphic { get; set; }

        [XmlElement(ElementName = "ExtraInfo")]
        public string ExtraInfo { get; set; }
    }
}
