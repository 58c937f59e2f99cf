/*
 * Playback wrapper: the constructor creates a native frame-by-frame playback control from a
 * callback and keeps the delegate in a property. Launch sends an XML request covering a time range
 * for one or more cameras. Pause, Resume and SetTimePosition act on one pane, while Rewind,
 * ReversePlay and FastForward resume a pane and move its slider. Frames arrive through the
 * callback with a position, a date value, a pixel format, a size and a pixel pointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Renvenor.Entrapass.Web.UI.Operation.Video;

namespace Renvenor.Entrapass.Web.UI.VideoApi.Wrapper;

public class VideoWrapperPlayback : VideoWrapperBase
{
	public delegate void TPlaybackVideoByFramesCallback(VideoApiStatus code, int paneIndex, double framePosition, double theDateTime, byte FramePixelFormat, int FrameWidth, int FrameHeight, int framesize, IntPtr pixels);

	public TPlaybackVideoByFramesCallback VideoPlaybackCallbackVar { get; set; }

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoPlaybackCreateCtrlByFrames", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern IntPtr VideoPlaybackCreateCtrlByFrames(IntPtr callback);

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoPlaybackDisplay", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern VideoApiStatus VideoPlaybackDisplay(IntPtr theVideoHandle, char[] theXMLString, int theLength, int pkMatrix);

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoPlaybackStop", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern int VideoPlaybackStop(IntPtr theVideoHandle, int thePaneIndex);

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoPlaybackPause", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern int VideoPlaybackPause(IntPtr theVideoHandle, int thePaneIndex);

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoPlaybackResume", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern int VideoPlaybackResume(IntPtr theVideoHandle, int thePaneIndex);

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoPlaybackSetSliderPosition", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern int VideoPlaybackSetSliderPosition(IntPtr theVideoHandle, int thePaneIndex, double thePosition);

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoPlaybackSetWidthAndHeight", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern int VideoPlaybackSetWidthAndHeight(IntPtr theVideoHandle, int thePaneIndex, int theWidth, int theHeight);

	/// <summary>
	/// Header fields come from the first camera only, so the list must be non-empty; Description
	/// and PKMatrix are read from the CameraInfoList property, which Launch fills through
	/// base.Launch beforehand.
	/// </summary>
	private string GetPlaybackXml(List<CameraStructure> cameraInfoList, DateTime startDate, DateTime endDate)
	{
		// Online becomes 1 only for the exact text "True", so "true" gives 0. Dates go out as OLE
		// Automation values in fractional days, so noon ends in .5. decimal.Parse uses the current
		// culture and throws on a null or non-numeric delta, and the server and workstation deltas
		// are always 0.
		StringBuilder xml = new StringBuilder().Append("<VideoPlayback>").Append("<OnQualityDefault>2</OnQualityDefault>").Append("<Vendor>")
			.Append(cameraInfoList[0].Vendor)
			.Append("</Vendor>")
			.Append("<Online>")
			.Append((cameraInfoList[0].Online == "True") ? 1 : 0)
			.Append("</Online>")
			.Append("<IPAddress>")
			.Append(SecurityElement.Escape(cameraInfoList[0].IPAddress))
			.Append("</IPAddress>")
			.Append("<CommPort>")
			.Append(cameraInfoList[0].CommPort)
			.Append("</CommPort>")
			.Append("<IPPort>")
			.Append(cameraInfoList[0].IPPort)
			.Append("</IPPort>")
			.Append("<MustLoginAPI>")
			.Append(cameraInfoList[0].MustLoginAPI)
			.Append("</MustLoginAPI>")
			.Append("<DomainName />")
			.Append("<LoginName>")
			.Append(SecurityElement.Escape(cameraInfoList[0].LoginName))
			.Append("</LoginName>")
			.Append("<Password>")
			.Append(SecurityElement.Escape(cameraInfoList[0].Password))
			.Append("</Password>")
			.Append("<Model>")
			.Append(cameraInfoList[0].Model)
			.Append("</Model>")
			.Append("<WanMode>")
			.Append(cameraInfoList[0].WanMode)
			.Append("</WanMode>")
			.Append("<SecureConnection>")
			.Append(cameraInfoList[0].SecureConnection)
			.Append("</SecureConnection>")
			.Append("<DescriptionMatrix>")
			.Append(SecurityElement.Escape(CameraInfoList[0].DescriptionCamera))
			.Append("</DescriptionMatrix>")
			.Append("<PKMatrix>")
			.Append(CameraInfoList[0].PkCamera)
			.Append("</PKMatrix>")
			.Append("<StartDate>" + startDate.ToOADate().ToStringInvariant() + "</StartDate>")
			.Append("<EndDate>" + endDate.ToOADate().ToStringInvariant() + "</EndDate>")
			.Append("<FileName />")
			.Append("<DVRLocalTimeToUTCDelta>")
			.Append(decimal.Parse(cameraInfoList[0].DVRLocalTimeToUTCDelta))
			.Append("</DVRLocalTimeToUTCDelta>")
			.Append("<DVRLocalTimeToServerDelta>")
			.Append(0)
			.Append("</DVRLocalTimeToServerDelta>")
			.Append("<DVRLocalTimeToWorkstationDelta>")
			.Append(0)
			.Append("</DVRLocalTimeToWorkstationDelta>")
			.Append($"<CameraCount>{cameraInfoList.Count()}</CameraCount>")
			.Append("<Cameras>");
		// Each Camera element carries only that camera's own Position and CameraNumber, in list
		// order.
		cameraInfoList.ForEach(delegate(CameraStructure cameraInfo)
		{
			xml.Append("<Camera>").Append("<Position>" + cameraInfo.Position + "</Position>").Append("<CameraNumber>" + cameraInfo.CameraNumber + "</CameraNumber>")
				.Append("</Camera>");
		});
		xml.Append("</Cameras>").Append("</VideoPlayback>");
		return xml.ToString();
	}

	public void Launch(List<CameraStructure> cameraStructureList, DateTime startDate, DateTime endDate)
	{
		base.Launch(cameraStructureList);
		string playbackXml = GetPlaybackXml(cameraStructureList, startDate, endDate);
		NativeWrapper._fpreset();
		char[] xmlChars = playbackXml.ToCharArray();
		// With more than one camera, the last argument is the XML's character count; with one
		// camera, it is that camera's PkCamera, which int.Parse requires to be numeric text such
		// as "42".
		int pkMatrix = ((cameraStructureList.Count > 1) ? xmlChars.Length : int.Parse(cameraStructureList[0].PkCamera));
		VideoApiStatus videoApiStatus = VideoPlaybackDisplay(base.VideoHandle, xmlChars, xmlChars.Length, pkMatrix);
		// A failed status throws with the first camera's IP address and skips the closing
		// _fpreset.
		if (videoApiStatus != VideoApiStatus.VERROR_SUCCEEDED)
		{
			throw new VideoApiException(videoApiStatus)
			{
				IpAddress = cameraStructureList.FirstOrDefault().IPAddress
			};
		}
		NativeWrapper._fpreset();
	}

	/// <summary>
	/// The native return code is discarded, so the caller gets no status back; the same holds for
	/// Resume and SetTimePosition.
	/// </summary>
	public void Pause(int pane)
	{
		NativeWrapper._fpreset();
		VideoPlaybackPause(base.VideoHandle, pane);
		NativeWrapper._fpreset();
	}

	public void Resume(int pane)
	{
		NativeWrapper._fpreset();
		VideoPlaybackResume(base.VideoHandle, pane);
		NativeWrapper._fpreset();
	}

	/// <summary>
	/// The percent value goes to the native slider as it is, with no range check here.
	/// </summary>
	public void SetTimePosition(int pane, double percent)
	{
		NativeWrapper._fpreset();
		VideoPlaybackSetSliderPosition(base.VideoHandle, pane, percent);
		NativeWrapper._fpreset();
	}

	public void ReversePlay(int pane, double percentPerMillisecond, double startingFromPercent)
	{
		Rewind(pane, percentPerMillisecond, startingFromPercent, 1.0);
	}

	/// <summary>
	/// A start above 99 is pulled back to 98.5, and the pane is resumed there before scanning; the
	/// multiplier is then negated, so 2 becomes -2 for Scan.
	/// </summary>
	public void Rewind(int pane, double percentPerMillisecond, double startingFromPercent, double speedMultiplier = 1.0)
	{
		if (startingFromPercent > 99.0)
		{
			startingFromPercent = 98.5;
			VideoPlaybackSetSliderPosition(base.VideoHandle, pane, startingFromPercent);
			VideoPlaybackResume(base.VideoHandle, pane);
		}
		Scan(pane, percentPerMillisecond, speedMultiplier * -1.0, startingFromPercent);
	}

	/// <summary>
	/// Unlike Rewind, this method takes the multiplier before the start position, and it passes the
	/// multiplier on with its sign unchanged.
	/// </summary>
	public void FastForward(int pane, double percentPerMillisecond, double speedMultiplier, double startingFromPercent)
	{
		Scan(pane, percentPerMillisecond, speedMultiplier, startingFromPercent);
	}

	/// <summary>
	/// Resumes the pane before moving its slider; a negative speedMultiplier makes the offset
	/// negative, so the target is at or below startingFromPercent.
	/// </summary>
	private void Scan(int pane, double percentPerMillisecond, double speedMultiplier, double startingFromPercent)
	{
		VideoPlaybackResume(base.VideoHandle, pane);
		DateTime now = DateTime.Now;
		double percent = startingFromPercent;
		TimeSpan timeSpan = DateTime.Now - now;
		percent = startingFromPercent + timeSpan.TotalMilliseconds * percentPerMillisecond * speedMultiplier;
		VideoPlaybackSetSliderPosition(base.VideoHandle, pane, percent);
	}

	/// <summary>
	/// The callback is stored in the property before its function pointer is taken, which keeps the
	/// delegate reachable for as long as this wrapper is.
	/// </summary>
	public VideoWrapperPlayback(TPlaybackVideoByFramesCallback callback)
	{
		NativeWrapper._fpreset();
		VideoPlaybackCallbackVar = callback;
		base.VideoHandle = VideoPlaybackCreateCtrlByFrames(Marshal.GetFunctionPointerForDelegate(VideoPlaybackCallbackVar));
		NativeWrapper._fpreset();
	}

	/// <summary>
	/// Returns the native result, or -1 when no control exists.
	/// </summary>
	public override int SetSize(int paneIndex, int width, int height)
	{
		if (base.VideoHandle != IntPtr.Zero)
		{
			return VideoPlaybackSetWidthAndHeight(base.VideoHandle, paneIndex, width, height);
		}
		return -1;
	}
}
