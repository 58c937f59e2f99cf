/*
 * Maps a DisplayVideoView XML element describing a video view: its identity, layout and counts,
 * display options, refresh and delay timings, server details and nested display views. The numeric
 * fields are plain ints with no ShouldSerialize method, so they are written even when they are 0.
 * Text and flag-like fields are strings or nullable values, and ShouldSerialize methods omit them
 * when unset. Views nests DisplayViewDto items inside a Views wrapper.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DisplayVideoView", IsNullable = false, Namespace = "")]
    public class DisplayVideoViewDto : DataComponentDto
    {
        /// <summary>
        /// VideoViewId is a non-nullable int, so a missing VideoViewID element reads as 0, and an
        /// unset object still writes &lt;VideoViewID&gt;0&lt;/VideoViewID&gt;.
        /// </summary>
        [XmlElement(ElementName = "VideoViewID")]
        public int VideoViewId { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "Vendor")]
        public string Vendor { get; set; }

        [XmlElement(ElementName = "ViewMatrixCount")]
        public int ViewMatrixCount { get; set; }

        [XmlElement(ElementName = "OnGraphicSize")]
        public int OnGraphicSize { get; set; }

        [XmlElement(ElementName = "OnLiveVideoSize")]
        public int OnLiveVideoSize { get; set; }

        [XmlElement(ElementName = "OnBorderStyle")]
        public int OnBorderStyle { get; set; }

        /// <summary>
        /// The On flags stored as strings keep whatever text the service sends without parsing it,
        /// and write it back unchanged when it is non-null.
        /// </summary>
        [XmlElement(ElementName = "OnAutoHideText")]
        public string OnAutoHideText { get; set; }

        [XmlElement(ElementName = "OnBorderVisible")]
        public string OnBorderVisible { get; set; }

        [XmlElement(ElementName = "OnCameraZoomState")]
        public string OnCameraZoomState { get; set; }

        [XmlElement(ElementName = "OnChromaDefault")]
        public string OnChromaDefault { get; set; }

        /// <summary>
        /// Unlike the neighbouring string flags, OnDirectDraw is a nullable BooleanXmlSerializable,
        /// so its ShouldSerialize method tests HasValue instead of checking for null.
        /// </summary>
        [XmlElement(ElementName = "OnDirectDraw")]
        public BooleanXmlSerializable? OnDirectDraw { get; set; }

        [XmlElement(ElementName = "OnLumaDefault")]
        public string OnLumaDefault { get; set; }

        [XmlElement(ElementName = "OnMode")]
        public int OnMode { get; set; }

        [XmlElement(ElementName = "OnQualityDefault")]
        public int OnQualityDefault { get; set; }

        [XmlElement(ElementName = "OnShowCameraControl")]
        public string OnShowCameraControl { get; set; }

        [XmlElement(ElementName = "OnShowMetrics")]
        public string OnShowMetrics { get; set; }

        [XmlElement(ElementName = "OnShowOverlay")]
        public string OnShowOverlay { get; set; }

        /// <summary>
        /// The Enable strings and the int delays are independent in this class: AutoRefreshDelay
        /// and DelayBeforeStart are written even when the matching Enable string is null.
        /// </summary>
        [XmlElement(ElementName = "EnableAutoRefreshDelay")]
        public string EnableAutoRefreshDelay { get; set; }

        [XmlElement(ElementName = "AutoRefreshDelay")]
        public int AutoRefreshDelay { get; set; }

        [XmlElement(ElementName = "EnableVideoSequence")]
        public string EnableVideoSequence { get; set; }

        [XmlElement(ElementName = "EnableDelayBeforeStart")]
        public string EnableDelayBeforeStart { get; set; }

        [XmlElement(ElementName = "DelayBeforeStart")]
        public int DelayBeforeStart { get; set; }

        /// <summary>
        /// The four display delays are plain ints with no omission rule, so each appears in the
        /// output, as 0 if it was never set.
        /// </summary>
        [XmlElement(ElementName = "LiveDisplayDelay")]
        public int LiveDisplayDelay { get; set; }

        [XmlElement(ElementName = "LiveDisplayPresetDelay")]
        public int LiveDisplayPresetDelay { get; set; }

        [XmlElement(ElementName = "LiveDisplaySequenceDelay")]
        public int LiveDisplaySequenceDelay { get; set; }

        [XmlElement(ElementName = "GraphicDisplayDelay")]
        public int GraphicDisplayDelay { get; set; }

        [XmlElement(ElementName = "ViewVendor")]
        public int ViewVendor { get; set; }

        [XmlElement(ElementName = "ViewArray")]
        public int ViewArray { get; set; }

        /// <summary>
        /// PaneCount and CameraCount are stored as the service sends them, and nothing here checks
        /// them against the length of Views.
        /// </summary>
        [XmlElement(ElementName = "PaneCount")]
        public int PaneCount { get; set; }

        [XmlElement(ElementName = "CameraCount")]
        public int CameraCount { get; set; }

        /// <summary>
        /// As in the other DTOs, WebServiceProtocol is a non-nullable EnumSerializer of
        /// WebProtocols with no ShouldSerialize method.
        /// </summary>
        [XmlElement(ElementName = "WebServiceProtocol")]
        public EnumSerializer<WebProtocols> WebServiceProtocol { get; set; }

        [XmlElement(ElementName = "WebServiceAddress")]
        public string WebServiceAddress { get; set; }

        [XmlElement(ElementName = "ServerSerialNumber")]
        public string ServerSerialNumber { get; set; }

        /// <summary>
        /// Each item becomes a DisplayView child inside a Views wrapper element.
        /// </summary>
        [XmlArray(ElementName = "Views")]
        [XmlArrayItem(ElementName = "DisplayView")]
        public List<DisplayViewDto> Views { get; set; }

        /// <summary>
        /// ShouldSerialize methods exist only for the string and nullable members; an empty string
        /// still passes the null check and writes an empty element.
        /// </summary>
        public bool ShouldSerializeDescription() => Description != null;
        public bool ShouldSerializeVendor() => Vendor != null;
        public bool ShouldSerializeOnAutoHideText() => OnAutoHideText != null;
        public bool ShouldSerializeOnBorderVisible() => OnBorderVisible != null;
        public bool ShouldSerializeOnCameraZoomState() => OnCameraZoomState != null;
        public bool ShouldSerializeOnChromaDefault() => OnChromaDefault != null;
        public bool ShouldSerializeOnDirectDraw() => OnDirectDraw.HasValue;
        public bool ShouldSerializeOnLumaDefault() => OnLumaDefault != null;
        public bool ShouldSerializeOnShowCameraControl() => OnShowCameraControl != null;
        public bool ShouldSerializeOnShowMetrics() => OnShowMetrics != null;
        public bool ShouldSerializeOnShowOverlay() => OnShowOverlay != null;
        public bool ShouldSerializeEnableAutoRefreshDelay() => EnableAutoRefreshDelay != null;
        public bool ShouldSerializeEnableVideoSequence() => EnableVideoSequence != null;
        public bool ShouldSerializeEnableDelayBeforeStart() => EnableDelayBeforeStart != null;
        public bool ShouldSerializeWebServiceAddress() => WebServiceAddress != null;
        public bool ShouldSerializeServerSerialNumber() => ServerSerialNumber != null;
    }
}
