/*
 * Maps a DisplayCamera XML element for XmlSerializer, combining a camera's place in a view, its
 * DVR connection settings and login, its matrix and camera keys and state, its display values and
 * its description texts. Most values are nullable ints or strings with a ShouldSerialize method,
 * so a partly filled object writes only the elements that were set. When reading, any element that
 * is absent stays null.
 */
using System;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DisplayCamera", IsNullable = false, Namespace = "")]
    public class DisplayCameraDto : DataComponentDto
    {
        [XmlElement(ElementName = "Position")]
        public int? Position { get; set; }

        [XmlElement(ElementName = "ViewType")]
        public int? ViewType { get; set; }

        /// <summary>
        /// Online and DvrVendor are int? here, while DVRDetailsDto reads elements with the same
        /// names as strings, so the two DTOs parse them differently.
        /// </summary>
        [XmlElement(ElementName = "Online")]
        public int? Online { get; set; }

        [XmlElement(ElementName = "DvrVendor")]
        public int? DvrVendor { get; set; }

        [XmlElement(ElementName = "DomainAddress")]
        public string DomainAddress { get; set; }

        [XmlElement(ElementName = "IpAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// All ports in this DTO are nullable ints, including WebServicePort, which DVRDetailsDto
        /// holds as a string.
        /// </summary>
        [XmlElement(ElementName = "IpPort")]
        public int? IpPort { get; set; }

        [XmlElement(ElementName = "CommPort")]
        public int? CommPort { get; set; }

        [XmlElement(ElementName = "WebServicePort")]
        public int? WebServicePort { get; set; }

        /// <summary>
        /// SecureConnection and AlternateSecureConnection stay as raw strings, and this class does
        /// not parse them.
        /// </summary>
        [XmlElement(ElementName = "SecureConnection")]
        public string SecureConnection { get; set; }

        [XmlElement(ElementName = "AlternateDomainAddress")]
        public string AlternateDomainAddress { get; set; }

        [XmlElement(ElementName = "AlternateIpAddress")]
        public string AlternateIpAddress { get; set; }

        [XmlElement(ElementName = "AlternateCommPort")]
        public int? AlternateCommPort { get; set; }

        [XmlElement(ElementName = "AlternateWebServicePort")]
        public int? AlternateWebServicePort { get; set; }

        [XmlElement(ElementName = "AlternateSecureConnection")]
        public string AlternateSecureConnection { get; set; }

        [XmlElement(ElementName = "LoginName")]
        public string LoginName { get; set; }

        /// <summary>
        /// Password is written as element text whenever it is non-null.
        /// </summary>
        [XmlElement(ElementName = "Password")]
        public string Password { get; set; }

        /// <summary>
        /// TimeZone is a separate int? from the float? delta below; both are optional and are
        /// written independently of each other.
        /// </summary>
        [XmlElement(ElementName = "TimeZone")]
        public int? TimeZone { get; set; }

        /// <summary>
        /// This DTO uses the element name DVRLocalTimeToUTCDelta, whereas DVRDetailsDto uses
        /// DvrLocalTimeToUTCDelta; XML names are case-sensitive, so each class matches only its own
        /// spelling.
        /// </summary>
        [XmlElement(ElementName = "DVRLocalTimeToUTCDelta")]
        public float? DVRLocalTimeToUTCDelta { get; set; }

        [XmlElement(ElementName = "WanMode")]
        public string WanMode { get; set; }

        /// <summary>
        /// The fail and Pk values are carried as optional ints, and this class gives them no
        /// interpretation.
        /// </summary>
        [XmlElement(ElementName = "MatrixDeviceFail")]
        public int? MatrixDeviceFail { get; set; }

        [XmlElement(ElementName = "PkMatrix")]
        public int? PkMatrix { get; set; }

        [XmlElement(ElementName = "CameraDeviceFail")]
        public int? CameraDeviceFail { get; set; }

        [XmlElement(ElementName = "PkCamera")]
        public int? PkCamera { get; set; }

        [XmlElement(ElementName = "CameraNumber")]
        public int? CameraNumber { get; set; }

        [XmlElement(ElementName = "ExtraInfo")]
        public string ExtraInfo { get; set; }

        [XmlElement(ElementName = "CameraType")]
        public int? CameraType { get; set; }

        /// <summary>
        /// Counts are nullable here, unlike CameraDetailsDto, where CameraType, PresetCount and
        /// SequenceCount are plain ints that are always written.
        /// </summary>
        [XmlElement(ElementName = "PresetCount")]
        public int? PresetCount { get; set; }

        [XmlElement(ElementName = "SequenceCount")]
        public int? SequenceCount { get; set; }

        /// <summary>
        /// Preset and Sequence are single optional ints here, not the lists that CameraDetailsDto
        /// carries under Presets and Sequences.
        /// </summary>
        [XmlElement(ElementName = "Preset")]
        public int? Preset { get; set; }

        [XmlElement(ElementName = "Sequence")]
        public int? Sequence { get; set; }

        [XmlElement(ElementName = "CameraState")]
        public int? CameraState { get; set; }

        [XmlElement(ElementName = "CameraHide")]
        public int? CameraHide { get; set; }

        [XmlElement(ElementName = "CameraIcon")]
        public int? CameraIcon { get; set; }

        [XmlElement(ElementName = "PkGraphic")]
        public int? PkGraphic { get; set; }

        /// <summary>
        /// HScroll and VScroll, like the other int? fields, read as null rather than 0 when their
        /// element is absent.
        /// </summary>
        [XmlElement(ElementName = "HScroll")]
        public int? HScroll { get; set; }

        [XmlElement(ElementName = "VScroll")]
        public int? VScroll { get; set; }

        /// <summary>
        /// MustLoginAPI is an int? rather than a bool, so its element must hold a number to
        /// deserialize.
        /// </summary>
        [XmlElement(ElementName = "MustLoginAPI")]
        public int? MustLoginAPI { get; set; }

        /// <summary>
        /// The three description strings are separate elements, and each is left out when it is
        /// null.
        /// </summary>
        [XmlElement(ElementName = "DescriptionMatrixGraphic")]
        public string DescriptionMatrixGraphic { get; set; }

        [XmlElement(ElementName = "DescriptionCamera")]
        public string DescriptionCamera { get; set; }

        [XmlElement(ElementName = "DescriptionPresetSequence")]
        public string DescriptionPresetSequence { get; set; }

        [XmlElement(ElementName = "Model")]
        public int? Model { get; set; }

        /// <summary>
        /// WebServiceProtocol has no ShouldSerialize method and is a non-nullable EnumSerializer of
        /// WebProtocols, so this class does not suppress it.
        /// </summary>
        [XmlElement(ElementName = "WebServiceProtocol")]
        public EnumSerializer<WebProtocols> WebServiceProtocol { get; set; }

        [XmlElement(ElementName = "WebServiceAddress")]
        public string WebServiceAddress { get; set; }

        [XmlElement(ElementName = "ServerSerialNumber")]
        public string ServerSerialNumber { get; set; }

        /// <summary>
        /// XmlSerializer matches each method to a property by name and drops the element when the
        /// method returns false; for example, CameraNumber = null omits CameraNumber, while
        /// CameraNumber = 3 writes &lt;CameraNumber&gt;3&lt;/CameraNumber&gt;.
        /// </summary>
        public bool ShouldSerializePosition() => Position.HasValue;
        public bool ShouldSerializeViewType() => ViewType.HasValue;
        public bool ShouldSerializeOnline() => Online.HasValue;
        public bool ShouldSerializeDvrVendor() => DvrVendor.HasValue;
        public bool ShouldSerializeDomainName() => DomainAddress != null;
        public bool ShouldSerializeIpAddress() => IpAddress != null;
        public bool ShouldSerializeIpPort() => IpPort.HasValue;
        public bool ShouldSerializeCommPort() => CommPort.HasValue;
        public bool ShouldSerializeWebServicePort() => WebServicePort.HasValue;
        public bool ShouldSerializeSecureConnection() => SecureConnection != null;
        public bool ShouldSerializeAlternateDomainAddress() => AlternateDomainAddress != null;
        public bool ShouldSerializeAlternateIpAddress() => AlternateIpAddress != null;
        public bool ShouldSerializeAlternateCommPort() => AlternateCommPort.HasValue;
        public bool ShouldSerializeAlternateWebServicePort() => AlternateWebServicePort.HasValue;
        public bool ShouldSerializeAlternateSecureConnection() => AlternateSecureConnection != null;
        public bool ShouldSerializeLoginName() => LoginName != null;
        public bool ShouldSerializePassword() => Password != null;
        /// <summary>
        /// The test is HasValue, so TimeZone = 0 is still written as
        /// &lt;TimeZone&gt;0&lt;/TimeZone&gt; and only null is dropped.
        /// </summary>
        public bool ShouldSerializeTimeZone() => TimeZone.HasValue;
        public bool ShouldSerializeDVRLocalTimeToUTCDelta() => DVRLocalTimeToUTCDelta.HasValue;
        public bool ShouldSerializeWanMode() => WanMode != null;
        public bool ShouldSerializeMatrixDeviceFail() => MatrixDeviceFail.HasValue;
        public bool ShouldSerializePkMatrix() => PkMatrix.HasValue;
        public bool ShouldSerializeCameraDeviceFail() => CameraDeviceFail.HasValue;
        public bool ShouldSerializePkCamera() => PkCamera.HasValue;
        public bool ShouldSerializeCameraNumber() => CameraNumber.HasValue;
        public bool ShouldSerializeExtraInfo() => ExtraInfo != null;
        public bool ShouldSerializeCameraType() => CameraType.HasValue;
        public bool ShouldSerializePresetCount() => PresetCount.HasValue;
        public bool ShouldSerializeSequenceCount() => SequenceCount.HasValue;
        public bool ShouldSerializePreset() => Preset.HasValue;
        public bool ShouldSerializeSequence() => Sequence.HasValue;
        public bool ShouldSerializeCameraState() => CameraState.HasValue;
        public bool ShouldSerializeCameraHide() => CameraHide.HasValue;
        public bool ShouldSerializeCameraIcon() => CameraIcon.HasValue;
        public bool ShouldSerializePkGraphic() => PkGraphic.HasValue;
        public bool ShouldSerializeHScroll() => HScroll.HasValue;
        public bool ShouldSerializeVScroll() => VScroll.HasValue;
        public bool ShouldSerializeMustLoginAPI() => MustLoginAPI.HasValue;
        /// <summary>
        /// The string checks compare only against null, so an empty string still produces an empty
        /// element.
        /// </summary>
        public bool ShouldSerializeDescriptionMatrixGraphic() => DescriptionMatrixGraphic != null;
        public bool ShouldSerializeDescriptionCamera() => DescriptionCamera != null;
        public bool ShouldSerializeDescriptionPresetSequence() => DescriptionPresetSequence != null;
        public bool ShouldSerializeModel() => Model.HasValue;
        public bool ShouldSerializeWebServiceAddress() => WebServiceAddress != null;
        public bool ShouldSerializeServerSerialNumber() => ServerSerialNumber != null;
    }
}
