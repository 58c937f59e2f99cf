/*
 * Shared base for native video controls, each held through an IntPtr handle from the native video
 * library. Every wrapper adds itself to a static list when it is constructed. Release with
 * fullRelease frees one handle and removes that wrapper from the list, while ReleaseAllWrappers
 * frees every listed handle and empties the list. Native work is skipped unless the library file
 * exists under %WINDIR%\System32 and the handle is non-zero. Static helpers report whether a
 * package's library is installed and read its product version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.VideoApi.Wrapper;

public abstract class VideoWrapperBase
{
	internal const string API_VIDEO_PATH_DLL = "epSLVideoLibrary.dll";

	internal const string HDVR_PATH_DLL = "epSlHdvrVideoLibrary.dll";

	internal const string EDGE_PATH_DLL = "epSlNvrVideoLibrary.dll";

	private static List<VideoWrapperBase> Wrappers { get; set; }

	public List<CameraStructure> CameraInfoList { get; set; }

	static VideoWrapperBase()
	{
		Wrappers = new List<VideoWrapperBase>();
	}

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoLibraryRemoveHandle", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern void VideoLibraryRemoveHandle(IntPtr theVideoHandle);

	[DllImport("epSLVideoLibrary.dll", EntryPoint = "VideoLiveRemoveAllCameras", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
	public static extern void VideoLiveRemoveAllCameras(IntPtr theVideoHandle);

	public abstract int SetSize(int panel, int width, int height);

	/// <summary>
	/// Without fullRelease, a live wrapper only has its cameras removed and keeps both its handle
	/// and its place in the list; a playback wrapper is left as it is, apart from the _fpreset
	/// calls.
	/// </summary>
	public virtual void Release(bool fullRelease = false)
	{
		NativeWrapper._fpreset();
		if (File.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%WINDIR%"), "System32", "epSLVideoLibrary.dll")) && !(VideoHandle == IntPtr.Zero))
		{
			if (this is VideoWrapperLive)
			{
				VideoLiveRemoveAllCameras(VideoHandle);
			}
			if (fullRelease)
			{
				VideoLibraryRemoveHandle(VideoHandle);
				VideoHandle = IntPtr.Zero;
				Wrappers.Remove(this);
			}
		}
		NativeWrapper._fpreset();
	}

	public static void ReleaseAllWrappers()
	{
		string path = Path.Combine(Environment.ExpandEnvironmentVariables("%WINDIR%"), "System32", "epSLVideoLibrary.dll");
		if (File.Exists(path))
		{
			// Handles are freed inline rather than through Release(true), because Release(true)
			// would remove the wrapper from this list during the foreach and throw
			// InvalidOperationException.
			foreach (VideoWrapperBase wrapper in Wrappers)
			{
				NativeWrapper._fpreset();
				if (File.Exists(path) && !(wrapper.VideoHandle == IntPtr.Zero))
				{
					if (wrapper is VideoWrapperLive)
					{
						VideoLiveRemoveAllCameras(wrapper.VideoHandle);
					}
					VideoLibraryRemoveHandle(wrapper.VideoHandle);
					wrapper.VideoHandle = IntPtr.Zero;
				}
				NativeWrapper._fpreset();
			}
		}
		// Runs even when the library file is missing, so the list is emptied in every case.
		Wrappers.Clear();
	}

	/// <summary>
	/// IntPtr.Zero marks a wrapper with no native control; Release, ReleaseAllWrappers and the
	/// subclasses' SetSize make no native call in that state.
	/// </summary>
	public IntPtr VideoHandle = IntPtr.Zero;

	protected VideoWrapperBase()
	{
		Wrappers.Add(this);
	}

	public virtual void Launch(List<CameraStructure> cameraStructureList)
	{
		CameraInfoList = cameraStructureList;
	}

	public static bool IsInstalledPackage(PackageType packageType)
	{
		if (!File.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%WINDIR%"), "System32", "epSLVideoLibrary.dll")))
		{
			return false;
		}
		// TVR throws NotSupportedException, and any value other than HDVR, Edge or TVR yields
		// false.
		return packageType switch
		{
			PackageType.HDVR => HdvrFileExists(), 
			PackageType.Edge => EdgeFileExists(), 
			PackageType.TVR => throw new NotSupportedException("TVR is not supported in this version"), 
			_ => false, 
		};
	}

	public static Version GetVersion(PackageType packageType)
	{
		if (!File.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%WINDIR%"), "System32", "epSLVideoLibrary.dll")))
		{
			throw new VideoApiException(VideoApiStatus.VERROR_VENDOR_API_NOT_INSTALLED);
		}
		return packageType switch
		{
			PackageType.HDVR => new Version(FileVersionInfo.GetVersionInfo(Path.Combine(Environment.ExpandEnvironmentVariables("%WINDIR%"), "System32", "epSlHdvrVideoLibrary.dll")).ProductVersion), 
			PackageType.Edge => new Version(FileVersionInfo.GetVersionInfo(Path.Combine(Environment.ExpandEnvironmentVariables("%WINDIR%"), "System32", "epSlNvrVideoLibrary.dll")).ProductVersion), 
			PackageType.TVR => throw new NotSupportedException("TVR is not supported in this version"), 
			_ => null, 
		};
	}

	public static bool HdvrFileExists()
	{
		return File.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%WINDIR%"), "System32", "epSlHdvrVideoLibrary.dll"));
	}

	public static bool EdgeFileExists()
	{
		return File.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%WINDIR%"), "System32", "epSlNvrVideoLibrary.dll"));
	}
}
