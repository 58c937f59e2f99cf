/*
 * Maps a DVRDetails element for XmlSerializer: identity, connection strings for a main and an
 * alternate address, web service settings, and the DVR's cameras as a nested list. Apart from Id,
 * all fields are strings.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DVRDetails", IsNullable = false)]
    public class DvrDetailsDto
    {
        /// <summary>
        /// Reads from DVRId, not ID as in the other DTOs here, so the property name Id does not
        /// match its element.
        /// </summary>
        [XmlElement(ElementName = "DVRId")]
        public int Id { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "IpAddress")]
        public string IpAddress { get; set; }

        [XmlElement(ElementName = "DvrVendor")]
        public string DvrVendor { get; set; }

        [XmlElement(ElementName = "DomainName")]
        public string DomainName { get; set; }

        [XmlElement(ElementName = "LoginName")]
        public string LoginName { get; set; }

        [XmlElement(ElementName = "Password")]
        public string Password { get; set; }

        [XmlElement(ElementName = "DvrLocalTimeToUTCDelta")]
        public string DvrLocalTimeToUtcDelta { get; set; }

        [XmlElement(ElementName = "IpPort")]
        public string IpPort { get; set; }

        [XmlElement(ElementName = "CommPort")]
        public string CommPort { get; set; }

        /// <summary>
        /// CameraCount is text taken from the XML and is not derived from Cameras; no code here
        /// compares the two.
        /// </summary>
        [XmlElement(ElementName = "CameraCount")]
        public string CameraCount { get; set; }

        [XmlElement(ElementName = "WanMode")]
        public string WanMode { get; set; }

        [XmlElement(ElementName = "SecureConnection")]
        public string SecureConnection { get; set; }

        [XmlElement(ElementName = "Online")]
        public string Online { get; set; }

        /// <summary>
        /// The Alternate fields form a second set of address, port and security settings alongside
        /// the main ones above.
        /// </summary>
        [XmlElement(ElementName = "AlternateDomainAddress")]
        public string AlternateDomainAddress { get; set; }

        [XmlElement(ElementName = "AlternateIpAddress")]
        public string AlternateIpAddress { get; set; }

        [XmlElement(ElementName = "AlternateWebServicePort")]
        public string AlternateWebServicePort { get; set; }

        [XmlElement(ElementName = "AlternateSecureConnection")]
        public string AlternateSecureConnection { get; set; }

        [XmlElement(ElementName = "AlternateCommPort")]
        public string AlternateCommPort { get; set; }

        [XmlElement(ElementName = "WebServicePort")]
        public string WebServicePort { get; set; }

        [XmlElement(ElementName = "WebServiceProtocol")]
        public string WebServiceProtocol { get; set; }

        [XmlElement(ElementName = "WebServiceAddress")]
        public string WebServiceAddress { get; set; }

        [XmlElement(ElementName = "ServerSerialNumber")]
        public string ServerSerialNumber { get; set; }

        /// <summary>
        /// Expects a Cameras wrapper element whose CameraDetails children each become one array
        /// entry, unlike the flat lists elsewhere, whose items sit directly under the root.
        /// </summary>
        [XmlArray(ElementName = "Cameras")]
        [XmlArrayItem("CameraDetails", typeof(CameraDetailsDto), IsNullable = false)]
        public CameraDetailsDto[] Cameras { get; set; }
    }
}
