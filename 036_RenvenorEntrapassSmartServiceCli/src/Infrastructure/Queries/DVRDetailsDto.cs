/*
 * Maps a DVRDetails XML element to a DVR record for XmlSerializer: its identity, its primary and
 * alternate network endpoints, its login details, a time offset and nested camera details.
 * Optional values are nullable types or strings, and matching ShouldSerialize methods leave them
 * out of the XML when they are unset. Cameras holds CameraDetailsDto items, so one DVRDetails
 * document carries each camera together with its presets and sequences.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DVRDetails", IsNullable = false, Namespace = "")]
    public class DVRDetailsDto : DataComponentDto
    {
        [XmlElement(ElementName = "DVRID")]
        public int? DVRId { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Online is kept as the raw element text and is not parsed, while DisplayCameraDto reads
        /// an element of the same name as an int.
        /// </summary>
        [XmlElement(ElementName = "Online")]
        public string Online { get; set; }

        [XmlElement(ElementName = "IpAddress")]
        public string IpAddress { get; set; }

        [XmlElement(ElementName = "DvrVendor")]
        public string DvrVendor { get; set; }

        [XmlElement(ElementName = "DomainAddress")]
        public string DomainAddress { get; set; }

        /// <summary>
        /// IpPort and CommPort are nullable ints, but WebServicePort is a string, so those elements
        /// are read and written in different forms.
        /// </summary>
        [XmlElement(ElementName = "IpPort")]
        public int? IpPort { get; set; }

        [XmlElement(ElementName = "CommPort")]
        public int? CommPort { get; set; }

        [XmlElement(ElementName = "WebServicePort")]
        public string WebServicePort { get; set; }

        [XmlElement(ElementName = "SecureConnection")]
        public string SecureConnection { get; set; }

        /// <summary>
        /// The Alternate fields mirror the primary address, ports and secure-connection setting,
        /// but here AlternateWebServicePort is an int? while the primary WebServicePort is a
        /// string.
        /// </summary>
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
        /// LoginName and Password are carried as plain element text and are written whenever they
        /// are non-null.
        /// </summary>
        [XmlElement(ElementName = "Password")]
        public string Password { get; set; }

        /// <summary>
        /// The delta is a float?, so a fractional value such as -3.5 reads and writes as given, and
        /// null leaves the element out.
        /// </summary>
        [XmlElement(ElementName = "DvrLocalTimeToUTCDelta")]
        public float? DvrLocalTimeToUTCDelta { get; set; }

        [XmlElement(ElementName = "WanMode")]
        public string WanMode { get; set; }

        [XmlElement(ElementName = "CameraCount")]
        public int? CameraCount { get; set; }

        /// <summary>
        /// WebServiceProtocol is a non-nullable EnumSerializer of WebProtocols with no
        /// ShouldSerialize method, so nothing in this class suppresses it.
        /// </summary>
        [XmlElement(ElementName = "WebServiceProtocol")]
        public EnumSerializer<WebProtocols> WebServiceProtocol { get; set; }

        [XmlElement(ElementName = "WebServiceAddress")]
        public string WebServiceAddress { get; set; }

        [XmlElement(ElementName = "ServerSerialNumber")]
        public string ServerSerialNumber { get; set; }

        /// <summary>
        /// Each camera becomes one CameraDetails child inside a Cameras wrapper element.
        /// </summary>
        [XmlArray(ElementName = "Cameras")]
        [XmlArrayItem(ElementName = "CameraDetails")]
        public List<CameraDetailsDto> Cameras { get; set; }



        /// <summary>
        /// Each method returns false for a null string or an empty nullable, which tells
        /// XmlSerializer to skip that element; for example, DVRId = null drops DVRID, while DVRId =
        /// 7 writes &lt;DVRID&gt;7&lt;/DVRID&gt;.
        /// </summary>
        public bool ShouldSerializeDVRId() => DVRId.HasValue;
        public bool ShouldSerializeDescription() => Description != null;
        public bool ShouldSerializeOnline() => Online != null;
        public bool ShouldSerializeDvrVendor() => DvrVendor != null;
        public bool ShouldSerializeDomainName() => DomainAddress != null;
        public bool ShouldSerializeIpAddress() => IpAddress != null;
        public bool ShouldSerializeIpPort() => IpPort.HasValue;
        public bool ShouldSerializeCommPort() => CommPort.HasValue;
        public bool ShouldSerializeWebServicePort() => WebServicePort != null;
        public bool ShouldSerializeSecureConnection() => SecureConnection != null;
        public bool ShouldSerializeAlternateDomainAddress() => AlternateDomainAddress != null;
        public bool ShouldSerializeAlternateIpAddress() => AlternateIpAddress != null;
        public bool ShouldSerializeAlternateCommPort() => AlternateCommPort.HasValue;
        public bool ShouldSerializeAlternateWebServicePort() => AlternateWebServicePort.HasValue;
        public bool ShouldSerializeAlternateSecureConnection() => AlternateSecureConnection != null;
        public bool ShouldSerializeLoginName() => LoginName != null;
        public bool ShouldSerializePassword() => Password != null;
        public bool ShouldSerializeDvrLocalTimeToUTCDelta() => DvrLocalTimeToUTCDelta.HasValue;
        public bool ShouldSerializeWanMode() => WanMode != null;
        public bool ShouldSerializeCameraCount() => CameraCount.HasValue;
        public bool ShouldSerializeWebServiceAddress() => WebServiceAddress != null;
        public bool ShouldSerializeServerSerialNumber() => ServerSerialNumber != null;
    }
}
