/*
 * Maps a DisplayCamera element for XmlSerializer into one flat object covering the recording
 * device connection, the camera itself, and its preset and sequence settings. Every field except
 * Id is kept as a string, so numbers such as ports, counts and scroll positions are left for
 * callers to parse. A missing element leaves its property null, and a missing ID leaves 0.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DisplayCamera", IsNullable = false)]
    public class DisplayCameraDto
    {
        [XmlElement(ElementName = "Position")]
        public string Position { get; set; }

        [XmlElement(ElementName = "ViewType")]
        public string ViewType { get; set; }

        [XmlElement(ElementName = "Online")]
        public string Online { get; set; }

        [XmlElement(ElementName = "DvrVendor")]
        public string DvrVendor { get; set; }

        /// <summary>
        /// The connection fields from IpAddress to CommPort mirror those in DvrDetailsDto, apart
        /// from the spelling of the time delta element.
        /// </summary>
        [XmlElement(ElementName = "IpAddress")]
        public string IpAddress { get; set; }

        [XmlElement(ElementName = "DomainName")]
        public string DomainName { get; set; }

        [XmlElement(ElementName = "LoginName")]
        public string LoginName { get; set; }

        [XmlElement(ElementName = "Password")]
        public string Password { get; set; }

        [XmlElement(ElementName = "TimeZone")]
        public string TimeZone { get; set; }

        /// <summary>
        /// Expects DVRLocalTimeToUTCDelta with an upper-case DVR, while DvrDetailsDto reads
        /// DvrLocalTimeToUTCDelta. XML names are case-sensitive, so each class fills this field
        /// only from its own spelling.
        /// </summary>
        [XmlElement(ElementName = "DVRLocalTimeToUTCDelta")]
        public string DvrLocalTimeToUtcDelta { get; set; }

        [XmlElement(ElementName = "IpPort")]
        public string IpPort { get; set; }

        [XmlElement(ElementName = "CommPort")]
        public string CommPort { get; set; }

        [XmlElement(ElementName = "MatrixDeviceFail")]
        public string MatrixDeviceFail { get; set; }

        [XmlElement(ElementName = "PkMatrix")]
        public string PkMatrix { get; set; }

        [XmlElement(ElementName = "CameraDeviceFail")]
        public string CameraDeviceFail { get; set; }

        [XmlElement(ElementName = "PkCamera")]
        public string PkCamera { get; set; }

        [XmlElement(ElementName = "CameraNumber")]
        public string CameraNumber { get; set; }

        [XmlElement(ElementName = "ExtraInfo")]
        public string ExtraInfo { get; set; }

        [XmlElement(ElementName = "CameraType")]
        public string CameraType { get; set; }

        /// <summary>
        /// Preset and pattern counts arrive as text like the rest; a value such as "8" stays the
        /// string "8" until a caller converts it.
        /// </summary>
        [XmlElement(ElementName = "PresetCount")]
        public string PresetCount { get; set; }

        [XmlElement(ElementName = "PatternCount")]
        public string PatternCount { get; set; }

        /// <summary>
        /// Preset and Sequence are read as plain strings here, not as PresetDto or SequenceDto
        /// objects.
        /// </summary>
        [XmlElement(ElementName = "Preset")]
        public string Preset { get; set; }

        [XmlElement(ElementName = "Sequence")]
        public string Sequence { get; set; }

        [XmlElement(ElementName = "CameraState")]
        public string CameraState { get; set; }

        [XmlElement(ElementName = "CameraHide")]
        public string CameraHide { get; set; }

        [XmlElement(ElementName = "CameraIcon")]
        public string CameraIcon { get; set; }

        [XmlElement(ElementName = "PkGraphic")]
        public string PkGraphic { get; set; }

        [XmlElement(ElementName = "HScroll")]
        public string HScroll { get; set; }

        [XmlElement(ElementName = "VScroll")]
        public string VScroll { get; set; }

        /// <summary>
        /// The element name keeps an upper-case API while the property uses Api; the attribute
        /// decides what is read.
        /// </summary>
        [XmlElement(ElementName = "MustLoginAPI")]
        public string MustLoginApi { get; set; }

        [XmlElement(ElementName = "DescriptionMatrixGraphic")]
        public string DescriptionMatrixGraphic { get; set; }

        [XmlElement(ElementName = "DescriptionCamera")]
        public string DescriptionCamera { get; set; }

        [XmlElement(ElementName = "DescriptionPresetSequence")]
        public string DescriptionPresetSequence { get; set; }

        [XmlElement(ElementName = "Model")]
        public string Model { get; set; }

        /// <summary>
        /// Session, ID and State use the same element names as in SystemOperatorDto.
        /// </summary>
        [XmlElement(ElementName = "Session")]
        public string Session { get; set; }

        /// <summary>
        /// This is the only int field in the class; other fields whose names suggest numbers stay
        /// as text.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        [XmlElement(ElementName = "State")]
        public string State { get; set; }

        [XmlElement(ElementName = "WanMode")]
        public string WanMode { get; set; }

        [XmlElement(ElementName = "SecureConnection")]
        public string SecureConnection { get; set; }

        [XmlElement(ElementName = "WebServicePort")]
        public string WebServicePort { get; set; }

        [XmlElement(ElementName = "SequenceCount")]
        public string SequenceCount { get; set; }

        [XmlElement(ElementName = "WebServiceProtocol")]
        public string WebServiceProtocol { get; set; }

        [XmlElement(ElementName = "WebServiceAddress")]
        public string WebServiceAddress { get; set; }

        [XmlElement(ElementName = "ServerSerialNumber")]
        public string ServerSerialNumber { get; set; }

        /// <summary>
        /// Shared default with every string null and Id 0. All uses of Empty refer to this one
        /// object, so setting a property on it is seen everywhere.
        /// </summary>
        public static readonly DisplayCameraDto Empty = new DisplayCameraDto();
    }
}
