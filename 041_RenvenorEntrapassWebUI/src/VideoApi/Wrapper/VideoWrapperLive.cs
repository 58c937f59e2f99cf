/*
 * Live-view wrapper: the callback constructor creates a native frame-by-frame control and stores
 * its handle, Launch sends an XML view description for the given cameras, and SetSize resizes one
 * pane. Frames come back through the callback with a status, a pane index, a frame type, a size
 * and a pixel pointer. The delegate handed to native code stays in a field until Release(true),
 * and it is cleared only after the base class has had its chance to free the handle. The
 * parameterless constructor creates no native control, so its handle stays zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Renvenor.Entrapass.Web.UI.Operation.Video;

namespace Renvenor.Entrapass.Web.UI.VideoApi.Wrapper;

public class VideoWrapperLive : VideoWrapperBase
{
	public delegate void TLiveVideoByFramesCallback(VideoApiStatus code, int paneIndex, byte frameType, int frameWidth, int frameHeight, int framesize, IntPtr pixels);

	public delegate void SetBuffer();

	/// <summary>
	/// Marshal.GetFunctionPointerForDelegate does not keep the delegate alive, so this reference is
	/// what stops it from being collected while native code may still call the pointer.
	/// </summary>
	public TLiveVideoByFramesCallback VideoLiveCallbackVar;

	public SetBuffer setBuffer;

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoLiveCreateCtrlByFrames", CallingConvention = CallingConvention.StdCall)]
	public static extern IntPtr VideoLiveCreateCtrlByFrames(IntPtr callback);

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoLiveDisplayView", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern VideoApiStatus VideoLiveDisplayView(IntPtr theVideoHandle, char[] xml, int theLength);

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoLiveSetWidthAndHeight", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern int VideoLiveSetWidthAndHeight(IntPtr theVideoHandle, int thePaneIndex, int theWidth, int theHeight);

	/// <summary>
	/// Returns the native result, or -1 when no control was created or the control has been fully
	/// released.
	/// </summary>
	public override int SetSize(int pane, int width, int height)
	{
		if (base.VideoHandle != IntPtr.Zero)
		{
			return VideoLiveSetWidthAndHeight(base.VideoHandle, pane, width, height);
		}
		return -1;
	}

	/// <summary>
	/// Needs a non-empty list, because the vendor and the error address are read from the first
	/// camera; base.Launch runs first so that CameraInfoList holds the list GetLiveXml reads.
	/// </summary>
	public override void Launch(List<CameraStructure> cameraStructureList)
	{
		base.Launch(cameraStructureList);
		string liveXml = GetLiveXml(CameraInfoList);
		NativeWrapper._fpreset();
		// The import uses CharSet.Unicode, so the chars go across as UTF-16, and the length passed
		// counts chars, not bytes: a 1200-character string passes 1200.
		char[] xmlChars = liveXml.ToCharArray();
		VideoApiStatus videoApiStatus = VideoLiveDisplayView(base.VideoHandle, xmlChars, xmlChars.Length);
		// On failure the exception carries the first camera's IP address, and the closing _fpreset
		// is skipped.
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
	/// Builds the live view request. The login, password and description values are XML escaped
	/// before they are appended.
	/// </summary>
	private string GetLiveXml(List<CameraStructure> cameraInfoList)
	{
		// Vendor "3" selects graphic size 8, live video size 8 and default quality 200; any other
		// vendor, including null, gives 2, 1 and 1.
		string vendor = cameraInfoList.FirstOrDefault().Vendor;
		int graphicSize = ((vendor == "3") ? 8 : 2);
		int liveVideoSize = ((vendor == "3") ? 8 : 1);
		int qualityDefault = ((vendor == "3") ? 200 : 1);
		// The header's Vendor comes from the first camera, and PaneCount and CameraCount both
		// equal the list count, so three cameras give 3 panes.
		StringBuilder returnXML = new StringBuilder().Append("<DisplayVideoView>").Append("<VideoViewId>0</VideoViewId>").Append("<Description>Test</Description>")
			.Append("<Vendor>")
			.Append(cameraInfoList[0].Vendor)
			.Append("</Vendor>")
			.Append("<ViewMatrixCount>1</ViewMatrixCount>")
			.Append("<OnGraphicSize>" + graphicSize + "</OnGraphicSize>")
			.Append("<OnLiveVideoSize>" + liveVideoSize + "</OnLiveVideoSize>")
			.Append("<OnBorderStyle>0</OnBorderStyle>")
			.Append("<OnAutoHideText>1</OnAutoHideText>")
			.Append("<OnBorderVisible>0</OnBorderVisible>")
			.Append("<OnCameraZoomState>1</OnCameraZoomState>")
			.Append("<OnChromaDefault>0</OnChromaDefault>")
			.Append("<OnDirectDraw>False</OnDirectDraw>")
			.Append("<OnLumaDefault>0</OnLumaDefault>")
			.Append("<OnMode>0</OnMode>")
			.Append("<OnQualityDefault>" + qualityDefault + "</OnQualityDefault>")
			.Append("<OnShowCameraControl>1</OnShowCameraControl>")
			.Append("<OnShowMetrics>1</OnShowMetrics>")
			.Append("<OnShowOverlay>1</OnShowOverlay>")
			.Append("<EnableAutoRefreshDelay>0</EnableAutoRefreshDelay>")
			.Append("<AutoRefreshDelay>30</AutoRefreshDelay>")
			.Append("<EnableVideoSequence>0</EnableVideoSequence>")
			.Append("<EnableDelayBeforeStart>0</EnableDelayBeforeStart>")
			.Append("<DelayBeforeStart>5</DelayBeforeStart>")
			.Append("<LiveDisplayDelay>5</LiveDisplayDelay>")
			.Append("<LiveDisplayPresetDelay>10</LiveDisplayPresetDelay>")
			.Append("<LiveDisplaySequenceDelay>20</LiveDisplaySequenceDelay>")
			.Append("<GraphicDisplayDelay>10</GraphicDisplayDelay>")
			.Append("<ViewVendor>0</ViewVendor>")
			.Append("<ViewArray>0</ViewArray>")
			.Append($"<PaneCount>{cameraInfoList.Count()}</PaneCount>")
			.Append($"<CameraCount>{cameraInfoList.Count()}</CameraCount>")
			.Append("<Views>");
		// Positions are assigned 0, 1, 2 in list order by post-incrementing this counter, which
		// the ForEach delegate captures.
		int cameraPosition = 0;
		cameraInfoList.ForEach(delegate(CameraStructure cameraInfo)
		{
			// Apart from the escaped fields, each value is appended through StringBuilder.Append
			// and ends up in the XML as its ToString text; a null value produces an empty element.
			returnXML.Append("<DisplayView>").Append($"<Position>{cameraPosition++}</Position>")
				.Append("<ViewType>")
				.Append(cameraInfo.ViewType)
				.Append("</ViewType>")
				.Append("<Online>")
				.Append(cameraInfo.Online)
				.Append("</Online>")
				.Append("<IPAddress>")
				.Append(cameraInfo.IPAddress)
				.Append("</IPAddress>")
				.Append("<DomainName>")
				.Append(cameraInfo.DomainName)
				.Append("</DomainName>")
				.Append("<LoginName>")
				.Append(SecurityElement.Escape(cameraInfo.LoginName))
				.Append("</LoginName>")
				.Append("<Password>")
				.Append(SecurityElement.Escape(cameraInfo.Password))
				.Append("</Password>")
				.Append("<TimeZone>")
				.Append(cameraInfo.TimeZone)
				.Append("</TimeZone>")
				.Append("<IPPort>")
				.Append(cameraInfo.IPPort)
				.Append("</IPPort>")
				.Append("<CommPort>")
				.Append(cameraInfo.CommPort)
				.Append("</CommPort>")
				.Append("<MatrixDeviceFail>")
				.Append(cameraInfo.MatrixDeviceFail)
				.Append("</MatrixDeviceFail>")
				.Append("<PkMatrix>")
				.Append(cameraInfo.PkMatrix)
				.Append("</PkMatrix>")
				.Append("<CameraDeviceFail>")
				.Append(cameraInfo.CameraDeviceFail)
				.Append("</CameraDeviceFail>")
				.Append("<PkCamera>")
				.Append(cameraInfo.PkCamera)
				.Append("</PkCamera>")
				.Append("<CameraNumber>")
				.Append(cameraInfo.CameraNumber)
				.Append("</CameraNumber>")
				.Append("<ExtraInfo>")
				.Append(cameraInfo.ExtraInfo)
				.Append("</ExtraInfo>")
				.Append("<CameraType>")
				.Append(cameraInfo.CameraType)
				.Append("</CameraType>")
				.Append("<PresetCount>")
				.Append(cameraInfo.PresetCount)
				.Append("</PresetCount>")
				.Append("<PatternCount>")
				.Append(cameraInfo.PatternCount)
				.Append("</PatternCount>")
				.Append("<Preset>")
				.Append(cameraInfo.Preset)
				.Append("</Preset>")
				.Append("<Sequence>")
				.Append(cameraInfo.Sequence)
				.Append("</Sequence>")
				.Append("<CameraState>")
				.Append(cameraInfo.CameraState)
				.Append("</CameraState>")
				.Append("<CameraHide>")
				.Append(cameraInfo.CameraHide)
				.Append("</CameraHide>")
				.Append("<CameraIcon>")
				.Append(cameraInfo.CameraIcon)
				.Append("</CameraIcon>")
				.Append("<PkGraphic>")
				.Append(cameraInfo.PkGraphic)
				.Append("</PkGraphic>")
				.Append("<HScroll>")
				.Append(cameraInfo.HScroll)
				.Append("</HScroll>")
				.Append("<VScroll>")
				.Append(cameraInfo.VScroll)
				.Append("</VScroll>")
				.Append("<MustLoginAPI>")
				.Append(cameraInfo.MustLoginAPI)
				.Append("</MustLoginAPI>")
				.Append("<DescriptionMatrixGraphic>")
				.Append(SecurityElement.Escape(cameraInfo.DescriptionMatrixGraphic))
				.Append("</DescriptionMatrixGraphic>")
				.Append("<DescriptionCamera>")
				.Append(SecurityElement.Escape(cameraInfo.DescriptionCamera))
				.Append("</DescriptionCamera>")
				.Append("<DescriptionPresetSequence>")
				.Append(SecurityElement.Escape(cameraInfo.DescriptionPresetSequence))
				.Append("</DescriptionPresetSequence>")
				.Append("<Model>")
				.Append(cameraInfo.Model)
				.Append("</Model>")
				.Append("<WanMode>")
				.Append(cameraInfo.WanMode)
				.Append("</WanMode>")
				.Append("<SecureConnection>")
				.Append(cameraInfo.SecureConnection)
				.Append("</SecureConnection>")
				.Append("</DisplayView>");
		});
		returnXML.Append("</Views>").Append("</DisplayVideoView>");
		return returnXML.ToString();
	}

	/// <summary>
	/// Leaves VideoHandle at zero, so SetSize returns -1 and Release makes no native call, though
	/// the base constructor still adds the instance to the list.
	/// </summary>
	public VideoWrapperLive()
	{
	}

	/// <summary>
	/// The base constructor has already added this instance to the list before the native control
	/// is created here, and the callback field is set before its pointer is taken, so the delegate
	/// is referenced from the start.
	/// </summary>
	public VideoWrapperLive(TLiveVideoByFramesCallback callback)
	{
		VideoLiveCallbackVar = callback;
		NativeWrapper._fpreset();
		base.VideoHandle = VideoLiveCreateCtrlByFrames(Marshal.GetFunctionPointerForDelegate(callback));
		NativeWrapper._fpreset();
	}

	/// <summary>
	/// The delegates are dropped only after base.Release, which frees the native handle when the
	/// library file exists and the handle is set; a partial release keeps both delegates.
	/// </summary>
	public override void Release(bool fullRelease = false)
	{
		base.Release(fullRelease);
		if (fullRelease)
		{
			VideoLiveCallbackVar = null;
			setBuffer = null;
		}
	}
}
