using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    /// <summary>
    /// A controller to enroll, named by its MAC address.
    /// </summary>
    [XmlRoot("Enrollment")]
    public class EnrollmentCreationDTO : IRestResponse
    {
        [XmlElement("MACAddress")]
        public string MACAddress { get; set; }
    }

    [XmlRoot("Enrollment")]
    public class EnrollmentDTO : DataComponentDTO
    {
        [XmlElement("MACAddress")]
        public string MACAddress { get; set; }

        [XmlElement("RequestDateTime")]
        public string RequestDateTime { get; set; }

        /// <summary>
        /// The controller's full status, one line each.
        /// </summary>
        [XmlElement("Status")]
        public string[] Status { get; set; }
    }

    [XmlRoot("EnrollmentList")]
    public class EnrollmentListDTO : IRestResponse
    {
        [XmlElement("Enrollment")]
        public EnrollmentDTO[] Items { get; set; }
    }
}
