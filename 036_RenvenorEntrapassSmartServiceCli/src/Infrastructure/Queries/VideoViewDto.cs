/*
 * Carries a video view's settings between client and service as XML: names, display sizes, display
 * flags, refresh and sequence delays, web service details and the contained views.
 * GetVideoViewCommandQuery reads it and UpdateVideoViewCommandQuery writes it back. Every member
 * except WebServiceProtocol and Views is nullable and has a ShouldSerialize method, so only
 * assigned values reach the XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "VideoView", IsNullable = false, Namespace = "")]
	public class VideoViewDto : DataComponentDto
	{
		[XmlElement(ElementName = "VideoViewID")]
		public int? VideoViewID { get; set; }

		[XmlElement(ElementName = "PrimaryName")]
		public string PrimaryName { get; set; }

		[XmlElement(ElementName = "SecondaryName")]
		public string SecondaryName { get; set; }

		/// <summary>
		/// Both size members wrap GraphicSizes in EnumSerializer and are nullable, so
		/// ShouldSerialize can leave an unset size out.
		/// </summary>
		[XmlElement(ElementName = "OnGraphicSize")]
		public EnumSerializer<GraphicSizes>? OnGraphicSize { get; set; }

		[XmlElement(ElementName = "OnLiveVideoSize")]
		public EnumSerializer<GraphicSizes>? OnLiveVideoSize { get; set; }

		/// <summary>
		/// The On* flags use BooleanXmlSerializable, which decides how true and false are written.
		/// The ? also lets each flag be absent.
		/// </summary>
		[XmlElement(ElementName = "OnBorderStyle")]
		public BooleanXmlSerializable? OnBorderStyle { get; set; }

		[XmlElement(ElementName = "OnAutoHideText")]
		public BooleanXmlSerializable? OnAutoHideText { get; set; }

		[XmlElement(ElementName = "OnBorderVisible")]
		public BooleanXmlSerializable? OnBorderVisible { get; set; }

		[XmlElement(ElementName = "OnCameraZoomState")]
		public BooleanXmlSerializable? OnCameraZoomState { get; set; }

		[XmlElement(ElementName = "OnChromaDefault")]
		public BooleanXmlSerializable? OnChromaDefault { get; set; }

		[XmlElement(ElementName = "OnDirectDraw")]
		public BooleanXmlSerializable? OnDirectDraw { get; set; }

		[XmlElement(ElementName = "OnLumaDefault")]
		public BooleanXmlSerializable? OnLumaDefault { get; set; }

		[XmlElement(ElementName = "OnMode")]
		public BooleanXmlSerializable? OnMode { get; set; }

		/// <summary>
		/// OnQualityDefault is an int?, unlike the neighbouring Luma and Chroma members, which are
		/// flags.
		/// </summary>
		[XmlElement(ElementName = "OnQualityDefault")]
		public int? OnQualityDefault { get; set; }

		[XmlElement(ElementName = "OnShowCameraControl")]
		public BooleanXmlSerializable? OnShowCameraControl { get; set; }

		[XmlElement(ElementName = "OnShowMetrics")]
		public BooleanXmlSerializable? OnShowMetrics { get; set; }

		[XmlElement(ElementName = "OnShowOverlay")]
		public BooleanXmlSerializable? OnShowOverlay { get; set; }

		/// <summary>
		/// The flag and AutoRefreshDelay are independent. Nothing here requires the delay when the
		/// flag is set or clears it when the flag is false.
		/// </summary>
		[XmlElement(ElementName = "EnableAutoRefreshDelay")]
		public BooleanXmlSerializable? EnableAutoRefreshDelay { get; set; }

		[XmlElement(ElementName = "AutoRefreshDelay")]
		public int? AutoRefreshDelay { get; set; }

		[XmlElement(ElementName = "EnableVideoSequence")]
		public BooleanXmlSerializable? EnableVideoSequence { get; set; }

		/// <summary>
		/// The same applies here: DelayBeforeStart can be present or absent regardless of this
		/// flag.
		/// </summary>
		[XmlElement(ElementName = "EnableDelayBeforeStart")]
		public BooleanXmlSerializable? EnableDelayBeforeStart { get; set; }

		[XmlElement(ElementName = "DelayBeforeStart")]
		public int? DelayBeforeStart { get; set; }

		/// <summary>
		/// The delay values are plain ints; no unit or range is enforced in this class.
		/// </summary>
		[XmlElement(ElementName = "LiveDisplayDelay")]
		public int? LiveDisplayDelay { get; set; }

		[XmlElement(ElementName = "LiveDisplayPresetDelay")]
		public int? LiveDisplayPresetDelay { get; set; }

		[XmlElement(ElementName = "LiveDisplaySequenceDelay")]
		public int? LiveDisplaySequenceDelay { get; set; }

		[XmlElement(ElementName = "GraphicDisplayDelay")]
		public int? GraphicDisplayDelay { get; set; }

		[XmlElement(ElementName = "Vendor")]
		public int? Vendor { get; set; }

		[XmlElement(ElementName = "ViewArray")]
		public int? ViewArray { get; set; }

		/// <summary>
		/// WebServiceProtocol has no ShouldSerialize method, so this class never suppresses it.
		/// </summary>
		[XmlElement(ElementName = "WebServiceProtocol")]
		public EnumSerializer<WebProtocols> WebServiceProtocol { get; set; }

		[XmlElement(ElementName = "WebServiceAddress")]
		public string WebServiceAddress { get; set; }

		[XmlElement(ElementName = "ServerSerialNumber")]
		public string ServerSerialNumber { get; set; }

		/// <summary>
		/// Each ViewDto becomes a View element inside a Views wrapper. The list has no
		/// ShouldSerialize check.
		/// </summary>
		[XmlArray(ElementName = "Views")]
		[XmlArrayItem(ElementName = "View")]
		public List<ViewDto> Views { get; set; }

		/// <summary>
		/// With VideoViewID = 7 this returns true and &lt;VideoViewID&gt;7&lt;/VideoViewID&gt; is
		/// written. With null it returns false and the element is dropped.
		/// </summary>
		public bool ShouldSerializeVideoViewID()
		{
			return VideoViewID != null;
		}

		/// <summary>
		/// Only null is skipped. An empty PrimaryName is still written as an empty element.
		/// </summary>
		public bool ShouldSerializePrimaryName()
		{
			return PrimaryName != null;
		}

		public bool ShouldSerializeSecondaryName()
		{
			return SecondaryName != null;
		}

		/// <summary>
		/// Tests the nullable wrapper itself, not the enum value inside it.
		/// </summary>
		public bool ShouldSerializeOnGraphicSize()
		{
			return OnGraphicSize != null;
		}

		public bool ShouldSerializeOnLiveVideoSize()
		{
			return OnLiveVideoSize != null;
		}

		public bool ShouldSerializeOnBorderStyle()
		{
			return OnBorderStyle != null;
		}

		public bool ShouldSerializeOnAutoHideText()
		{
			return OnAutoHideText != null;
		}

		public bool ShouldSerializeOnBorderVisible()
		{
			return OnBorderVisible != null;
		}

		public bool ShouldSerializeOnCameraZoomState()
		{
			return OnCameraZoomState != null;
		}

		public bool ShouldSerializeOnChromaDefault()
		{
			return OnChromaDefault != null;
		}

		public bool ShouldSerializeOnDirectDraw()
		{
			return OnDirectDraw != null;
		}

		public bool ShouldSerializeOnLumaDefault()
		{
			return OnLumaDefault != null;
		}

		public bool ShouldSerializeOnMode()
		{
			return OnMode != null;
		}

		public bool ShouldSerializeOnQualityDefault()
		{
			return OnQualityDefault != null;
		}

		public bool ShouldSerializeOnShowCameraControl()
		{
			return OnShowCameraControl != null;
		}

		public bool ShouldSerializeOnShowMetrics()
		{
			return OnShowMetrics != null;
		}

		public bool ShouldSerializeOnShowOverlay()
		{
			return OnShowOverlay != null;
		}

		/// <summary>
		/// Only presence is tested, not the value, so a flag set to false is still written.
		/// </summary>
		public bool ShouldSerializeEnableAutoRefreshDelay()
		{
			return EnableAutoRefreshDelay != null;
		}

		public bool ShouldSerializeAutoRefreshDelay()
		{
			return AutoRefreshDelay != null;
		}

		public bool ShouldSerializeEnableVideoSequence()
		{
			return EnableVideoSequence != null;
		}

		public bool ShouldSerializeEnableDelayBeforeStart()
		{
			return EnableDelayBeforeStart != null;
		}

		public bool ShouldSerializeDelayBeforeStart()
		{
			return DelayBeforeStart != null;
		}

		public bool ShouldSerializeLiveDisplayDelay()
		{
			return LiveDisplayDelay != null;
		}

		public bool ShouldSerializeLiveDisplayPresetDelay()
		{
			return LiveDisplayPresetDelay != null;
		}

		public bool ShouldSerializeLiveDisplaySequenceDelay()
		{
			return LiveDisplaySequenceDelay != null;
		}

		public bool ShouldSerializeGraphicDisplayDelay()
		{
			return GraphicDisplayDelay != null;
		}

		public bool ShouldSerializeVendor()
		{
			return Vendor != null;
		}

		public bool ShouldSerializeViewArray()
		{
			return ViewArray != null;
		}

		public bool ShouldSerializeWebServiceAddress()
		{
			return WebServiceAddress != null;
		}

		/// <summary>
		/// Like the other string members, an empty serial number passes this check and is written.
		/// </summary>
		public bool ShouldSerializeServerSerialNumber()
		{
			return ServerSerialNumber != null;
		}
	}
}
