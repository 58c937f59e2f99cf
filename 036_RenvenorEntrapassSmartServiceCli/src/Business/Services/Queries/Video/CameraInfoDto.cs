/*
 * Describes a CameraInfo XML element with two integer identifiers, names, a comment, component
 * state text, a session text and a state.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CameraInfo", IsNullable = false)]
    public class CameraInfoDto
    {
        /// <summary>
        /// As an int, this fails deserialization if the element holds non-numeric text, and stays
        /// zero if the element is missing.
        /// </summary>
        [XmlElement(ElementName = "CameraId")]
        public int CameraId { get; set; }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        [XmlElement(ElementName = "Comment")]
        public string Comment { get; set; }

        [XmlElement(ElementName = "ComponentStateInfo")]
        public string ComponentStateInfo { get; set; }

        [XmlElement(ElementName = "Session")]
        public string Session { get; set; }

        /// <summary>
        /// ID is a separate element from CameraId, and the two are read independently.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        [XmlElement(ElementName = "State")]
        public string State { get; set; }
    }
}
