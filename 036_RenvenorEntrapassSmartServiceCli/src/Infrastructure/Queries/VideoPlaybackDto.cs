/*
 * Describes a DVR playback source in the service's XML: connection details, login, model, a matrix
 * link, a date range and the cameras involved. Every member except Cameras is nullable and has a
 * ShouldSerialize method. As a result, a DTO with only a few values set serializes to only those
 * elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "VideoPlayback", IsNullable = false, Namespace = "")]
	public class VideoPlaybackDto : DataComponentDto
	{
		/// <summary>
		/// With Vendor = null and Online = 1, ShouldSerializeVendor returns false and
		/// ShouldSerializeOnline returns true, so of these two only &lt;Online&gt;1&lt;/Online&gt;
		/// is written.
		/// </summary>
		[XmlElement(ElementName = "Vendor")]
		public int? Vendor { get; set; }

		[XmlElement(ElementName = "Online")]
		public int? Online { get; set; }

		[XmlElement(ElementName = "IpAddress")]
		public string IpAddress { get; set; }

		/// <summary>
		/// IpPort is held as a string, while Commport is an int?.
		/// </summary>
		[XmlElement(ElementName = "IpPort")]
		public string IpPort { get; set; }

		[XmlElement(ElementName = "Commport")]
		public int? Commport { get; set; }

		[XmlElement(ElementName = "WanMode")]
		public string WanMode { get; set; }

		[XmlElement(ElementName = "SecureConnection")]
		public string SecureConnection { get; set; }

		[XmlElement(ElementName = "MustLoginApi")]
		public int? MustLoginApi { get; set; }

		[XmlElement(ElementName = "DomainName")]
		public string DomainName { get; set; }

		[XmlElement(ElementName = "LoginName")]
		public string LoginName { get; set; }

		[XmlElement(ElementName = "Password")]
		public string Password { get; set; }

		[XmlElement(ElementName = "Model")]
		public int? Model { get; set; }

		/// <summary>
		/// The delta is kept as text; nothing in this class parses it or checks its format.
		/// </summary>
		[XmlElement(ElementName = "DVRLocalTimeToUTCDelta")]
		public string DVRLocalTimeToUTCDelta { get; set; }

		[XmlElement(ElementName = "DescriptionMatrix")]
		public string DescriptionMatrix { get; set; }

		[XmlElement(ElementName = "PKMatrix")]
		public int? PKMatrix { get; set; }

		/// <summary>
		/// StartDate and EndDate are plain strings, so their format is whatever the service sends.
		/// Nothing here checks that EndDate is after StartDate.
		/// </summary>
		[XmlElement(ElementName = "StartDate")]
		public string StartDate { get; set; }

		[XmlElement(ElementName = "EndDate")]
		public string EndDate { get; set; }

		[XmlElement(ElementName = "CameraCount")]
		public int? CameraCount { get; set; }

		/// <summary>
		/// Written as a Cameras wrapper with one Camera child per item. It has no ShouldSerialize
		/// method.
		/// </summary>
		[XmlArray(ElementName = "Cameras")]
		[XmlArrayItem(ElementName = "Camera")]
		public List<CameraDto> Cameras { get; set; }

		/// <summary>
		/// XmlSerializer looks up ShouldSerialize plus the property name. Returning false drops the
		/// element, so null stays absent instead of being written empty.
		/// </summary>
		public bool ShouldSerializeVendor()
		{
			return Vendor != null;
		}

		public bool ShouldSerializeOnline()
		{
			return Online != null;
		}

		public bool ShouldSerializeIpAddress()
		{
			return IpAddress != null;
		}

		public bool ShouldSerializeIpPort()
		{
			return IpPort != null;
		}

		public bool ShouldSerializeCommport()
		{
			return Commport != null;
		}

		public bool ShouldSerializeWanMode()
		{
			return WanMode != null;
		}

		public bool ShouldSerializeSecureConnection()
		{
			return SecureConnection != null;
		}

		public bool ShouldSerializeMustLoginApi()
		{
			return MustLoginApi != null;
		}

		public bool ShouldSerializeDomainName()
		{
			return DomainName != null;
		}

		public bool ShouldSerializeLoginName()
		{
			return LoginName != null;
		}

		public bool ShouldSerializePassword()
		{
			return Password != null;
		}

		public bool ShouldSerializeModel()
		{
			return Model != null;
		}

		public bool ShouldSerializeDVRLocalTimeToUTCDelta()
		{
			return DVRLocalTimeToUTCDelta != null;
		}

		public bool ShouldSerializeDescriptionMatrix()
		{
			return DescriptionMatrix != null;
		}

		public bool ShouldSerializePKMatrix()
		{
			return PKMatrix != null;
		}

		public bool ShouldSerializeStartDate()
		{
			return StartDate != null;
		}

		public bool ShouldSerializeEndDate()
		{
			return EndDate != null;
		}

		/// <summary>
		/// CameraCount is set on its own; nothing here keeps it equal to the length of Cameras.
		/// </summary>
		public bool ShouldSerializeCameraCount()
		{
			return CameraCount != null;
		}
	}
}
