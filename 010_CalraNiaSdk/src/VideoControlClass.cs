namespace CalraNia.Sdk
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Video can be displayed in up to 32 individual cells. The normal operating mode places the video in play mode, with the video control maintaining live or historical feeds from the recorders. Clicking on individual cells will open pop-up menus allowing the user to select sources. Video controls may also utilize analytic overlays, to allow users to view and control external video sources.\r\n\r\nThe MediaStreamRender and MediaStream PlayBack methods allow customization of the video control\'s display. Multiple video controls may be presented in a single Windows(tm) form. All client video controls are kept in synchronization during playback, to allow easy correlation of events.
    /// </summary>
    [Guid("37BEA57F-131B-49C1-B6FB-6D9E78F41B19")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("CalraNia.Sdk.VideoControlEvents\0CalraNia.Sdk.Streamin" +
        "gEvents\0CalraNia.Sdk.PlaybackEvents\0CalraNia.Sdk.PlaybackEvents" +
        "2\0CalraNia.Sdk.VideoPtzEvents\0CalraNia.Sdk.VideoPtzEvents2\0Ameri" +
        "canDynamics.Sdk.ExternalVideoPtzEvents\0CalraNia.Sdk.OverlayEvents\0Americ" +
        "anDynamics.Sdk.VideoControlEvents2\0CalraNia.Sdk.IMediaDecompressProgressE" +
        "vents\0\0")]
    [ComImport()]
    public class VideoControlClass : IVideoControl5, VideoControl, VideoControlEvents_Event, IVideoControl, IOverlay, IOverlay2, IOverlay3, IStreaming, IPlayback, IPlayback2, IPlayback3, IPlayback4, IVideoPtz, Recorders.IVideoPtz2, IStreamingPlayback, IExternalInteraction, IVideoControl2, IVideoControl3, IVideoControl4, StreamingEvents_Event, PlaybackEvents_Event, PlaybackEvents2_Event, VideoPtzEvents_Event, VideoPtzEvents2_Event, ExternalVideoPtzEvents_Event, OverlayEvents_Event, VideoControlEvents2_Event, IMediaDecompressProgressEvents_Event {

        /// <summary>
        /// Set the display layout for the video pane. For Example&quot;1x1&quot;, will display 1
        /// pane,&quot;2x2&quot; will display 4 panes; &quot;5x5&quot; will display 25 panes.
        /// </summary>
        /// <param name="paneLayout">NxM string</param>
        [DispId(1)]
        public virtual extern  ResultCode SetPaneLayout([In()] [MarshalAs(UnmanagedType.BStr)] string paneLayout);
        
        /// <summary>
        /// Open a media stream on the specified pane.
        /// </summary>
        /// <param name="paneId">Pane number, from -1 to ( # Panes - 1 ).</param>
        /// <param name="mediaURI">media stream to be displayed</param>
        [DispId(2)]
        public virtual extern  ResultCode MediaStreamRender([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI);
        
        /// <summary>
        /// Open a media stream on the specified pane, with the specified admin port.
        /// </summary>
        /// <param name="paneId">Pane number, from -1 to ( # Panes - 1 ).</param>
        /// <param name="mediaURI">media stream to be displayed</param>
        /// <param name="adminPort">Admin Port number</param>
        [DispId(3)]
        public virtual extern  ResultCode MediaStreamRenderEx([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI, [In()] int adminPort);
        
        /// <summary>
        /// Stop streaming video to the specified pane.  The video on the pane
        /// will be stopped, but the pane will remain open until the user closes it.
        /// Blank panes will no be stopped.
        /// </summary>
        /// <param name="paneId">Pane number, from -1 to ( # Panes - 1 ).</param>
        [DispId(4)]
        public virtual extern  ResultCode MediaStreamStop([In()] int paneId);
        
        /// <summary>
        /// Stop streaming video to all panes.  The video on all occupied panes will
        /// be stopped, but the panes will remain open until the users close them.
        /// </summary>
        [DispId(5)]
        public virtual extern  ResultCode MediaStreamStopAll();
        
        /// <summary>
        /// This has no arguments, so it works on the control as a whole rather than on a single
        /// pane.
        /// </summary>
        [DispId(6)]
        public virtual extern  ResultCode Resize();
        
        /// <summary>
        /// Get Pane Id from client coordinates
        /// </summary>
        /// <param name="xPos">xPos from client window</param>
        /// <param name="yPos">yPos from client window</param>
        /// <param name="paneId">Pane ID of current position</param>
        [DispId(7)]
        public virtual extern  ResultCode GetPaneIdFromPoint([In()] int xPos, [In()] int yPos, out int paneId);
        
        /// <summary>
        /// Set permissions for specific pane
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="PanePermissions">Permissions for the specific pane</param>
        [DispId(8)]
        public virtual extern  ResultCode SetPanePermissions([In()] int paneId, [In()] PanePermissions PanePermissions);
        
        /// <summary>
        /// Suspend video for this instance of video control only 
        /// </summary>
        [DispId(9)]
        public virtual extern  ResultCode SuspendVideo();
        
        /// <summary>
        /// Resume video for this instance of video control only 
        /// </summary>
        [DispId(10)]
        public virtual extern  ResultCode ResumeVideo();
        
        /// <summary>
        /// set bandwidth limit for this instance of video control only.  This only effects any "bad" streams.  IFrame only is not affected.
        /// </summary>
        /// <param name="limit">limit in bits/second</param>
        [DispId(11)]
        public virtual extern  ResultCode SetBandwidthLimit([In()] int limit);
        
        /// <summary>
        /// Pane width and height does not include the label area. NOTE: Only shows assigned panes not black panes. Calling SetPaneLayout
        /// will set number of Pane details to 0.
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="videoPaneDetails">List of pane details</param>
        [DispId(12)]
        public virtual extern  ResultCode GetPaneDetails([In()] int paneId, [Out()] [MarshalAs(UnmanagedType.Interface)] out IVideoPaneDetails videoPaneDetails);
        
        /// <summary>
        /// Only need to call if using AudioStreamPause and AudioStreamPlay method
        /// </summary>
        /// <param name="paneId">pane number to stream audio</param>
        [DispId(13)]
        public virtual extern  ResultCode AudioStreamStart([In()] int paneId);
        
        /// <summary>
        /// default should call AudioStreamStop as a clean up
        /// </summary>
        [DispId(14)]
        public virtual extern  ResultCode AudioStreamStop();
        
        /// <summary>
        /// worked in conjunction with AudioStreamStart and AudioStreamPlay
        /// </summary>
        [DispId(15)]
        public virtual extern  ResultCode AudioStreamPause();
        
        /// <summary>
        /// worked in conjunction with AudioStreamStart and AudioStreamPause
        /// </summary>
        [DispId(16)]
        public virtual extern  ResultCode AudioStreamPlay();
        
        /// <summary>
        /// default is 100 and only effect the VideoControl
        /// </summary>
        /// <param name="Volume">0-100</param>
        [DispId(17)]
        public virtual extern  ResultCode AudioStreamVolume([In()] int Volume);
        
        /// <summary>
        /// Get current image and returns the width, height and image data that can be converted into a System.Drawing.Bitmap
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="imageHeight">Image Height in pixels</param>
        /// <param name="imageWidth">Image Width in pixels</param>
        /// <param name="imageBuffer">Image is stored in RGB32 format</param>
        [DispId(23)]
        public virtual extern  ResultCode GetCurrentImageFromPaneId([In()] int paneId, out int imageHeight, out int imageWidth, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out Array imageBuffer);
        
        /// <summary>
        /// Set Tooltip strings to display when hovering over pane, and how long to wait before showing tips
        /// </summary>
        /// <param name="lingerTime">Delay time for display the tip</param>
        /// <param name="toolTips">List of items display</param>
        [DispId(24)]
        public virtual extern  ResultCode SetToolTipStrings([In()] int lingerTime, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH, SafeArrayUserDefinedSubType=typeof(ToolTipItem))] Array toolTips);
        
        /// <summary>
        /// Get pane aspect ratios
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="offsetX">X offset from 0, in pixels</param>
        /// <param name="offsetY">Y offset from 0, in pixels</param>
        /// <param name="paneAspect">aspect ratio of the pane, in floating point ( width / height )</param>
        /// <param name="videoAspect">aspect ratio of the video displayed on the pane, ( width / height  )</param>
        [DispId(25)]
        public virtual extern  ResultCode GetPaneAspectRatio([In()] int paneId, out int offsetX, out int offsetY, out float paneAspect, out float videoAspect);
        
        /// <summary>
        /// Set the size and location of control on owner box.
        /// </summary>
        /// <param name="Left">Left,Top cordinates of the control.</param>
        [DispId(26)]
        public virtual extern  ResultCode SetWindowPosition([In()] int Left, [In()] int Top, [In()] int width, [In()] int height);
        
        /// <summary>
        /// Gets the interface with the given name.
        /// </summary>
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern  object GetInterface([In()] [MarshalAs(UnmanagedType.BStr)] string interfaceName);
        
        /// <summary>
        /// InitializeSharedSurface
        /// </summary>
        /// <param name="pSharedHandle">SharedHandle from the caller</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        /// <param name="adapterId">adapterId</param>
        /// <param name="Format">Format of the Shared Surface</param>
        [DispId(28)]
        public virtual extern  ResultCode InitializeSharedSurface([In()] int pSharedHandle, [In()] int width, [In()] int height, [In()] int adapterId, [In()] int Format);
        
        /// <summary>
        /// Render Frame Dirty Rectangle Update (copies dirty rectangle to the shared surface)
        /// </summary>
        [DispId(29)]
        public virtual extern  ResultCode RenderFrame();

        /// <summary>
        ///  Can we dewarp a lens?
        /// </summary>
        /// <param name="paneId">paneid</param>
        /// <param name="result">0 = false 1 = true</param>
        [DispId(30)]
        public virtual extern ResultCode IsDewarpFisheyeLens([In] int paneId, out int result);

        /// <summary>
        ///  Select Dewarp mode
        /// </summary>
        /// <param name="paneId">paneid</param>
        /// <param name="DeWarpOption">DeWarpOption 0 = panoramic, 1 = panel</param>
        [DispId(31)]
        public virtual extern ResultCode SetPreferredDeWarpSelection([In] int paneId, [In] WarpType DeWarpOption);
        
        /// <summary>
        ///  Select Dewarp MountType mode
        /// </summary>
        /// <param name="paneId">paneid</param>
        /// <param name="MountTypeSelected">DeWarpOption 0 = Ceiling, 1 = Wall</param>
        [DispId(32)]
        public virtual extern ResultCode SetPreferredMountType([In] int paneId, [In] IDLMountType MountTypeSelected);
        
        /// <summary>
        /// The media URI is passed as a BSTR, as in MediaStreamRender.
        /// </summary>
        [DispId(33)]
        public virtual extern  ResultCode SetPaneCustomAudio([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI);
        
        /// <summary>
        /// Returns whether Eptz is available
        /// </summary>
        /// <param name="paneId">paneid</param>
        /// <param name="IsEptzAvailableAndSelected">0 = false or 1 = true</param>
        /// <param name="WarpTypeAvailable">indicates which WarpType options are available/selected</param>
        [DispId(34)]
        public virtual extern  ResultCode IsEptzAvailableAndSelected([In()] int paneId, out int IsEptzAvailableAndSelected, out WarpType WarpTypeAvailable);
        /// <summary>
        /// Open a media video stream on the specified pane.
        /// </summary>
        /// <param name="paneId">Pane number, from -1 to ( # Panes - 1 ).</param>
        /// <param name="videoUri">media stream to be displayed</param>
        [DispId(35)]
        public virtual extern ResultCode MediaStreamRenderVideo([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string videoUri);

        /// <summary>
        /// Open a media audio stream on the specified pane.
        /// </summary>
        /// <param name="paneId">Pane number, from -1 to ( # Panes - 1 ).</param>
        /// <param name="audioUri">media stream to be displayed</param>
        [DispId(36)]
        public virtual extern ResultCode MediaStreamRenderAudio([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string audioUri);

        /// <summary>
        /// Close video stream on the specified pane.  The video on the pane
        /// will be stopped, but the pane will remain open until the user closes it.
        /// </summary>
        /// <param name="paneId">Pane number, from -1 to ( # Panes - 1 ).</param>
        [DispId(37)]
        public virtual extern ResultCode MediaStreamStopVideo([In()] int paneId);

        /// <summary>
        /// Close audio stream on the specified pane.  The audio on the pane
        /// will be stopped, but the pane will remain open until the user closes it.
        /// </summary>
        /// <param name="paneId">Pane number, from -1 to ( # Panes - 1 ).</param>
        [DispId(38)]
        public virtual extern ResultCode MediaStreamStopAudio([In()] int paneId);

        /// <summary>
        /// Set Video Control Mask.
        /// </summary>
        /// <param name="paneId">Pane number, from -1 to ( # Panes - 1 ).</param>
        /// <param name="pBitMask">Bitmask 32bit unit32 array.</param>
        /// <param name="width">Image width for the mask.</param>
        /// <param name="height">Image height for the mask.</param>
        [DispId(39)]
        public virtual extern ResultCode SetBitMask([In()] int paneId, [In()] int pBitMask, [In()] int width, [In()] int height);
        
        /// <summary>
        /// Get the current Live or Playback frame.
        /// </summary>
        /// <param name="paneId">Pane number, from -1 to ( # Panes - 1 ).</param>
        /// <param name="OverlayOptionsType">Coordinates to be overlayed.</param>
        /// <param name="imageWidth">Width of image.</param>
        /// <param name="imageHeight">Height of image.</param>
        /// <param name="imageBuffer">Pointer to BitMap.</param>
        [DispId(40)]
        public virtual extern ResultCode GetRenderedFrame([In()] int paneId, [In()] OverlayOptionsType OverlayOptionsType, out int imageWidth, out int imageHeight, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out Array imageBuffer);

        /// <summary>
        /// Set the minimum size of the control.
        /// </summary>
        /// <param name="minimumWidth">minimum width of the control</param>
        /// <param name="minimumHeight">minimum height of the control.</param>
        [DispId(41)]
        public virtual extern ResultCode SetVideoControlMinimumSize([In()] int minimumWidth, [In()] int minimumHeight);
        
        /// <summary>
        /// Gets the live frame duration time.
        /// </summary>
        /// <param name="frameExpiryDuration">The amount of time, in seconds, from the last live frame decoded before it is considered expired.</param>
        [DispId(42)]
        public virtual extern ResultCode GetLiveFrameDuration(out int frameExpiryDuration);
        
        /// <summary>
        /// Sets the live frame duration time.
        /// </summary>
        /// <param name="frameExpiryDuration">The amount of time, in seconds, from the last live frame decoded before it is considered expired.</param>
        [DispId(43)]
        public virtual extern ResultCode SetLiveFrameDuration([In()] int frameExpiryDuration);

        /// <summary>
        /// Notify the pending connections
        /// </summary>
        /// <param name="connectionCount">The number of pending connections.</param>
        [DispId(44)]
        public virtual extern ResultCode NotifyPendingConnections([In()] int connectionCount);
        
        /// <summary>
        /// The config is passed as a COM interface pointer.
        /// </summary>
        [DispId(45)]
        public virtual extern ResultCode StartLiveStreamCapture([In()] [MarshalAs(UnmanagedType.Interface)] ILiveImageCaptureStreamConfig config);

        /// <summary>
        /// This takes no pane or config, so it applies to the control as a whole.
        /// </summary>
        [DispId(46)]
        public virtual extern ResultCode StopLiveStreamCapture();

        /// <summary>
        /// Pane width and height does not include the label area. NOTE: Only shows assigned panes not black panes. Calling SetPaneLayout
        /// will set number of Pane details to 0. This is an overloaded method.
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="includeEmpty">include empty panes. This param is ignored</param>
        /// <param name="videoPaneDetails">List of pane details</param>
        [DispId(48)]
        public virtual extern  ResultCode GetPaneDetails([In()] int paneId, [In()] bool includeEmpty, [Out()] [MarshalAs(UnmanagedType.Interface)] out IVideoPaneDetails videoPaneDetails);
        
        /// <summary>
        /// Get current date time
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="dateTimeUTC">return utc date time</param>
        /// <param name="dateTimeLocal">return local date time</param>
        /// <param name="timeZone">return time zone</param>
        [DispId(49)]
        public virtual extern ResultCode GetCurrentDateTime([In()] int paneId, [MarshalAs(UnmanagedType.BStr)] out string dateTimeUTC, [MarshalAs(UnmanagedType.BStr)] out string dateTimeLocal, [MarshalAs(UnmanagedType.BStr)] out string timeZone);

        /// <summary>
        /// These explicit IVideoControl members have no body; the runtime forwards each call
        /// through the IVideoControl interface pointer of the COM object. Each signature, including
        /// every MarshalAs and In attribute, must match the interface declaration exactly, or the
        /// call will not bind to the intended slot.
        /// </summary>
        extern ResultCode IVideoControl.SetPaneLayout([In()] [MarshalAs(UnmanagedType.BStr)] string paneLayout);
        
        extern ResultCode IVideoControl.MediaStreamRender([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI);
        
        extern ResultCode IVideoControl.MediaStreamRenderEx([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI, [In()] int adminPort);
        
        extern ResultCode IVideoControl.MediaStreamStop([In()] int paneId);
        
        extern ResultCode IVideoControl.MediaStreamStopAll();
        
        extern ResultCode IVideoControl.Resize();
        
        extern ResultCode IVideoControl.GetPaneIdFromPoint([In()] int xPos, [In()] int yPos, out int paneId);
        
        extern ResultCode IVideoControl.SetPanePermissions([In()] int paneId, [In()] PanePermissions PanePermissions);
        
        extern ResultCode IVideoControl.SuspendVideo();
        
        extern ResultCode IVideoControl.ResumeVideo();
        
        extern ResultCode IVideoControl.SetBandwidthLimit([In()] int limit);
        
        extern ResultCode IVideoControl.GetPaneDetails([In()] int paneId, [Out()] [MarshalAs(UnmanagedType.Interface)] out IVideoPaneDetails videoPaneDetails);
        
        extern ResultCode IVideoControl.AudioStreamStart([In()] int paneId);
        
        extern ResultCode IVideoControl.AudioStreamStop();
        
        extern ResultCode IVideoControl.AudioStreamPause();
        
        extern ResultCode IVideoControl.AudioStreamPlay();
        
        extern ResultCode IVideoControl.AudioStreamVolume([In()] int Volume);
        /// <summary>
        /// This is read-only on the interface; no setter is declared, so the status can only be
        /// queried.
        /// </summary>
        extern bool IVideoControl.VideoDeviceStatus {
            get;
        }
        /// <summary>
        /// This is read-only on the interface; no setter is declared.
        /// </summary>
        extern bool IVideoControl.AudioDeviceStatus {
            get;
        }
        /// <summary>
        /// The setter value is marked In, so it is only passed to the control and never read back.
        /// </summary>
        extern bool IVideoControl.VideoSuspension {
            get;
            [param: In]
            set;
        }
        
        /// <summary>
        /// The setter value is marked In and only flows into the control.
        /// </summary>
        extern bool IVideoControl.InvestigatorMode {
            get;
            [param: In]
            set;
        }
        /// <summary>
        /// The mode is both readable and writable; the setter value is marked In.
        /// </summary>
        extern VideoMode IVideoControl.VideoControlMode {
            get;
            [param: In]
            set;
        }
        
        /// <summary>
        /// The out order here is height then width, the reverse of GetRenderedFrame. The buffer
        /// holds RGB32, so it is 4 bytes per pixel: a 640 x 480 image gives 640 * 480 * 4 =
        /// 1,228,800 bytes.
        /// </summary>
        extern ResultCode IVideoControl.GetCurrentImageFromPaneId([In()] int paneId, out int imageHeight, out int imageWidth, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out Array imageBuffer);
        
        extern ResultCode IVideoControl.SetToolTipStrings([In()] int lingerTime, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH, SafeArrayUserDefinedSubType=typeof(ToolTipItem))] Array toolTips);
        
        extern ResultCode IVideoControl.GetPaneAspectRatio([In()] int paneId, out int offsetX, out int offsetY, out float paneAspect, out float videoAspect);
        
        extern ResultCode IVideoControl.SetWindowPosition([In()] int Left, [In()] int Top, [In()] int width, [In()] int height);
        
        /// <summary>
        /// The result is marshalled as IDispatch, so the caller gets a late-bound object. Casting
        /// it to a typed interface makes the runtime query the COM object for that interface, and
        /// the cast fails if the object does not expose it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object IVideoControl.GetInterface([In()] [MarshalAs(UnmanagedType.BStr)] string interfaceName);

        /// <summary>
        /// SetOverlayProperties
        /// </summary>
        /// <param name="OverlayOptionsType">OverlayOptionsType from the caller</param>
        public virtual extern ResultCode SetOverlayProperties([In()] OverlayOptionsType OverlayOptionsType);

        /// <summary>
        /// GetOverlayProperties
        /// </summary>
        /// <param name="OverlayOptionsType">OverlayOptionsType</param>
        public virtual extern ResultCode GetOverlayProperties(out OverlayOptionsType OverlayOptionsType);
        

        /// <summary>
        /// SetOverlayDateTimeType
        /// </summary>
        /// <param name="OverlayDateTimeType">OverlayDateTimeType</param>
        public virtual extern ResultCode SetOverlayDateTimeType([In()] OverlayDateTimeType OverlayDateTimeType);
        
        
        /// <summary>
        /// GetOverlayDateTimeType
        /// </summary>
        /// <param name="OverlayDateTimeType">OverlayDateTimeType</param>
        public virtual extern ResultCode GetOverlayDateTimeType(out OverlayDateTimeType OverlayDateTimeType);
        
        /// <summary>
        /// SetOverlayTextEffectType
        /// </summary>
        /// <param name="OverlayTextEffectType">OverlayTextEffectType</param>
        public virtual extern ResultCode SetOverlayTextEffectType([In()] OverlayTextEffectType OverlayTextEffectType);

        /// <summary>
        /// SetOverlayCameraRecorderColor
        /// </summary>
        /// <param name="color">color in hexidecimal format</param>
        public virtual extern ResultCode SetOverlayCameraRecorderColor([In()] int color);
        
        /// <summary>
        /// SetOverlayDateTimeColor
        /// </summary>
        /// <param name="color">color in hexidecimal format</param>
        public virtual extern ResultCode SetOverlayDateTimeColor([In()] int color);
        
        /// <summary>
        /// SetOverlayBorderColor
        /// </summary>
        /// <param name="color">color in hexidecimal format</param>
        public virtual extern ResultCode SetOverlayBorderColor([In()] int color);
        
        /// <summary>
        /// SetOverlayFont
        /// </summary>
        /// <param name="fontId">OverlayFontStyleType</param>
        /// <param name="fontName">Font Name "Comic Sans"</param>
        /// <param name="height">height</param>
        /// <param name="weight">weight</param>
        public virtual extern ResultCode SetOverlayFont([In()] int fontId, [In()] [MarshalAs(UnmanagedType.BStr)] string fontName, [In()] int height, [In()] int weight);
        
        /// <summary>
        /// SetOverlayCameraNameType
        /// </summary>
        /// <param name="OverlayCameraNameType"> Camera Name Type</param>
        public virtual extern ResultCode SetOverlayCameraNameType([In()] OverlayCameraNameType OverlayCameraNameType);
        
        /// <summary>
        /// SetPaneOverlayProperties
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="OverlayOptionsType">OverlayOptionsType from the caller</param>
        public virtual extern ResultCode SetPaneOverlayProperties([In()] int paneId, [In()] OverlayOptionsType OverlayOptionsType);
        
        /// <summary>
        /// GetPaneOverlayProperties
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="OverlayOptionsType">OverlayOptionsType</param>
        public virtual extern ResultCode GetPaneOverlayProperties([In()] int paneId, out OverlayOptionsType OverlayOptionsType);
        
        /// <summary>
        /// Set Pane CustomCameraName
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="customCameraName">Custom camera name for the pane</param>
        public virtual extern ResultCode SetPaneCustomCameraName([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string customCameraName);
        
        /// <summary>
        /// SetPaneCustomRecorderName
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="customRecorderName">Custom recorder name for the pane</param>
        public virtual extern ResultCode SetPaneCustomRecorderName([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string customRecorderName);
        
        /// <summary>
        /// SetPaneMonitorId
        /// monitorId can be set to 0 to reset the monitorId
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="monitorId">Monitor Id for the pane</param>
        public virtual extern ResultCode SetPaneMonitorId([In()] int paneId, [In()] int monitorId);
        
        /// <summary>
        /// SetPaneAlarmEvent
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="AlarmType">AlarmType</param>
        public virtual extern ResultCode SetPaneAlarmEvent([In()] int paneId, [In()] AlarmType AlarmType);

        /// <summary>
        /// ShowAnalyticHitBox
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="x1">x1 coordinates normalized -1 to +1</param>
        /// <param name="y1">y1 coordinates normalized -1 to +1</param>
        /// <param name="x2">x2 coordinates normalized -1 to +1</param>
        /// <param name="y2">y2 coordinates normalized -1 to +1</param>
        /// <param name="color">color in hexidecimal format</param>
        public virtual extern ResultCode ShowAnalyticHitBox([In()] int paneId, [In()] float x1, [In()] float y1, [In()] float x2, [In()] float y2, [In()] int color);

        /// <summary>
        /// HideAnalyticHitBox
        /// Hide normalization area on the given pane, it it was shown.
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        public virtual extern ResultCode HideAnalyticHitBox([In()] int paneId);

        /// <summary>
        /// IOverlay2 repeats the whole overlay member list, because each COM interface carries its
        /// own complete set of members. These forward to the same object as the public overlay
        /// methods above.
        /// </summary>
        extern ResultCode IOverlay2.SetOverlayProperties([In()] OverlayOptionsType OverlayOptionsType);
        
        extern ResultCode IOverlay2.GetOverlayProperties(out OverlayOptionsType OverlayOptionsType);
        
        extern ResultCode IOverlay2.SetOverlayDateTimeType([In()] OverlayDateTimeType OverlayDateTimeType);
        
        extern ResultCode IOverlay2.GetOverlayDateTimeType(out OverlayDateTimeType OverlayDateTimeType);
        
        extern ResultCode IOverlay2.SetOverlayTextEffectType([In()] OverlayTextEffectType OverlayTextEffectType);
        
        extern ResultCode IOverlay2.SetOverlayCameraRecorderColor([In()] int color);
        
        extern ResultCode IOverlay2.SetOverlayDateTimeColor([In()] int color);
        
        extern ResultCode IOverlay2.SetOverlayBorderColor([In()] int color);
        
        extern ResultCode IOverlay2.SetOverlayFont([In()] int fontId, [In()] [MarshalAs(UnmanagedType.BStr)] string fontName, [In()] int height, [In()] int weight);
        
        extern ResultCode IOverlay2.SetOverlayCameraNameType([In()] OverlayCameraNameType OverlayCameraNameType);
        
        extern ResultCode IOverlay2.SetPaneOverlayProperties([In()] int paneId, [In()] OverlayOptionsType OverlayOptionsType);
        
        extern ResultCode IOverlay2.GetPaneOverlayProperties([In()] int paneId, out OverlayOptionsType OverlayOptionsType);
        
        extern ResultCode IOverlay2.SetPaneCustomCameraName([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string customCameraName);
        
        extern ResultCode IOverlay2.SetPaneCustomRecorderName([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string customRecorderName);
        
        extern ResultCode IOverlay2.SetPaneMonitorId([In()] int paneId, [In()] int monitorId);
        
        extern ResultCode IOverlay2.SetPaneAlarmEvent([In()] int paneId, [In()] AlarmType AlarmType);
        
        extern ResultCode IOverlay2.ShowAnalyticHitBox([In()] int paneId, [In()] float x1, [In()] float y1, [In()] float x2, [In()] float y2, [In()] int color);
        
        extern ResultCode IOverlay2.HideAnalyticHitBox([In()] int paneId);

        /// <summary>
        /// SetPaneCustomAudioName
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="customAudioText">Custom audio text for the pane</param>
        /// <param name="customAudioTooltip">Custom audio tooltip for the pane</param>
        public virtual extern ResultCode SetPaneCustomAudioName([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string customAudioText, [In()] [MarshalAs(UnmanagedType.BStr)] string customAudioTooltip);

        /// <summary>
        /// IOverlay3 repeats every IOverlay2 member and adds SetPaneCustomAudioName at its end.
        /// </summary>
        extern ResultCode IOverlay3.SetOverlayProperties([In()] OverlayOptionsType OverlayOptionsType);
        
        extern ResultCode IOverlay3.GetOverlayProperties(out OverlayOptionsType OverlayOptionsType);
        
        extern ResultCode IOverlay3.SetOverlayDateTimeType([In()] OverlayDateTimeType OverlayDateTimeType);
        
        extern ResultCode IOverlay3.GetOverlayDateTimeType(out OverlayDateTimeType OverlayDateTimeType);
        
        extern ResultCode IOverlay3.SetOverlayTextEffectType([In()] OverlayTextEffectType OverlayTextEffectType);
        
        extern ResultCode IOverlay3.SetOverlayCameraRecorderColor([In()] int color);
        
        extern ResultCode IOverlay3.SetOverlayDateTimeColor([In()] int color);
        
        extern ResultCode IOverlay3.SetOverlayBorderColor([In()] int color);

        extern ResultCode IOverlay3.SetOverlayFont([In()] int fontId, [In()] [MarshalAs(UnmanagedType.BStr)] string fontName, [In()] int height, [In()] int weight);
        
        extern ResultCode IOverlay3.SetOverlayCameraNameType([In()] OverlayCameraNameType OverlayCameraNameType);

        extern ResultCode IOverlay3.SetPaneOverlayProperties([In()] int paneId, [In()] OverlayOptionsType OverlayOptionsType);
        
        extern ResultCode IOverlay3.GetPaneOverlayProperties([In()] int paneId, out OverlayOptionsType OverlayOptionsType);
        
        extern ResultCode IOverlay3.SetPaneCustomCameraName([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string customCameraName);
        
        extern ResultCode IOverlay3.SetPaneCustomRecorderName([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string customRecorderName);
        
        extern ResultCode IOverlay3.SetPaneMonitorId([In()] int paneId, [In()] int monitorId);
        
        extern ResultCode IOverlay3.SetPaneAlarmEvent([In()] int paneId, [In()] AlarmType AlarmType);

        extern ResultCode IOverlay3.ShowAnalyticHitBox([In()] int paneId, [In()] float x1, [In()] float y1, [In()] float x2, [In()] float y2, [In()] int color);
        
        extern ResultCode IOverlay3.HideAnalyticHitBox([In()] int paneId);

        /// <summary>
        /// This is the only member here that IOverlay2 does not declare.
        /// </summary>
        extern ResultCode IOverlay3.SetPaneCustomAudioName([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string customAudioText, [In()] [MarshalAs(UnmanagedType.BStr)] string customAudioTooltip);
        
        /// <summary>
        /// Set Pane Keyboard ToolTip
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="toolTip">Tool tip to be shown</param>
        public virtual extern ResultCode SetPaneKeyboardTooltip([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string toolTip);
        
        /// <summary>
        /// Show Keyboard Icon
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="show">Whether the icon is shown</param>
        public virtual extern ResultCode ShowKeyboardIcon([In()] int paneId, [In()] bool show);
        
        /// <summary>
        /// Adds an individual pane to streaming control
        /// </summary>
        /// <param name="paneId">Pane Id, -1 for all panes</param>
        public virtual extern  ResultCode StreamingAddPane([In()] int paneId);
        
        /// <summary>
        /// Adds all open panes to streaming control
        /// </summary>
        public virtual extern  ResultCode StreamingAddAllPanes();
        
        /// <summary>
        /// Removes an individual pane from streaming control
        /// </summary>
        /// <param name="paneId">Pane Id, -1 for all panes</param>
        public virtual extern  ResultCode StreamingRemovePane([In()] int paneId);
        
        /// <summary>
        /// Removes all open panes from streaming control
        /// </summary>
        public virtual extern  ResultCode StreamingRemoveAllPanes();
        
        /// <summary>
        /// Starts frame by frame streaming playback from the specified time
        /// </summary>
        /// <param name="startTime">ISO 8601 time code, ex. "20070203T184030Z" or "20070203T184030-0500==20070203T234030Z" </param>
        public virtual extern  ResultCode StreamingStartFrom([In()] [MarshalAs(UnmanagedType.BStr)] string startTime);
        
        /// <summary>
        /// Starts frame by frame streaming playback from the specified time, plus an option to pause upon startup
        /// </summary>
        /// <param name="startTime">ISO 8601 time code, ex. "20070203T184030Z" or "20070203T184030-0500==20070203T234030Z" </param>
        /// <param name="startPaused">StartTime with streaming in play or pause mode</param>
        public virtual extern  ResultCode StreamingStartFromEx([In()] [MarshalAs(UnmanagedType.BStr)] string startTime, [In()] bool startPaused);
        
        /// <summary>
        /// Stops all streaming playback
        /// </summary>
        public virtual extern  ResultCode StreamingStop();
        
        public virtual extern  ResultCode StreamingExecute([In()] StreamingAction action);
        
        public virtual extern  ResultCode StreamingFrameStep([In()] int speed);
        
        /// <summary>
        /// Gets information about the current streaming display
        /// </summary>
        /// <param name="speed">the current playback speed (if not paused)</param>
        /// <param name="dateTimeUTC">the current master streaming display time, in UTC</param>
        /// <param name="dateTimeLocal">the current master streaming display time, in video control local time (see GetStreamingPaneDetails for the time zone)</param>
        /// <param name="isPaused">false if the system is in play</param>
        public virtual extern  ResultCode GetStreamingStatus(out int speed, [MarshalAs(UnmanagedType.BStr)] out string dateTimeUTC, [MarshalAs(UnmanagedType.BStr)] out string dateTimeLocal, out bool isPaused);
        
        /// <summary>
        /// Gets information about the current streaming state
        /// </summary>
        /// <param name="streamingPaneList">a safearray of the paneIDs that are also streaming</param>
        /// <param name="streamingMasterPane">the paneID that is the master clock for streaming</param>
        /// <param name="IsStreaming">flag indicating if we're in streaming mode AT ALL</param>
        /// <param name="timeZone">The recorder's timezone info (ex. "GMT+5" or "EST")</param>
        public virtual extern  ResultCode GetStreamingPaneDetails([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] out Array streamingPaneList, out int streamingMasterPane, out bool IsStreaming, [MarshalAs(UnmanagedType.BStr)] out string timeZone);
        
        /// <summary>
        /// Opens video steam on the specified pane for playback. A pane will move (maintaining aspect ratio) close to the specified offset, while 
        /// PlaybackStartFromOffset attempts to maintain the pane\'s display location (possibly distorting the aspect ratio).
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="streamId">stream identifer</param>
        /// <param name="clipLocation">stream to be played. The stream is expected to be a .mpeg file of specific format.</param>
        public virtual extern  ResultCode MediaStreamPlayback([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);
        
        /// <summary>
        /// Starts playback of all opened panes from the specified seconds offset same as pressing PLAY button.  
        /// </summary>
        /// <param name="offsetSeconds">offset from 0 seconds</param>
        public virtual extern  ResultCode PlaybackStartFromOffset([In()] int offsetSeconds);
        
        /// <summary>
        /// Seek playback of all opened panes to the specified offset in seconds
        /// </summary>
        /// <param name="offsetSeconds">offset in seconds</param>
        public virtual extern  ResultCode PlaybackSeekToOffset([In()] int offsetSeconds);
        
        /// <summary>
        /// Seek playback of all opened panes to the end of all uploaded clips
        /// </summary>
        public virtual extern  ResultCode PlaybackSeekToEnd();
        
        /// <summary>
        /// Stops playback to all panes, and any streaming back to the normal live mode.
        /// </summary>
        public virtual extern  ResultCode PlaybackStop();
        
        public virtual extern  ResultCode PlaybackExecute([In()] StreamingAction action);
        
        public virtual extern  ResultCode PlaybackFrameStep([In()] int speed);
        
        /// <summary>
        /// Gets the pane with the largest start/end time cover.
        /// </summary>
        /// <param name="maxOffsetSeconds">max offset in seconds</param>
        public virtual extern  ResultCode GetPlaybackMaxOffset(out int maxOffsetSeconds);
        
        /// <summary>
        /// Gets information about the current playback display
        /// </summary>
        /// <param name="speed">the current playback speed (if not paused)</param>
        /// <param name="offsetSeconds">the current offset in seconds</param>
        /// <param name="dateTimeUTC">the current master playback display time, in UTC</param>
        /// <param name="dateTimeLocal">the current master playback display time, in video control local time (see GetStreamingPaneDetails for the time zone)</param>
        /// <param name="isPaused">false if the system is in play</param>
        public virtual extern  ResultCode GetPlaybackStatus(out int speed, out int offsetSeconds, [MarshalAs(UnmanagedType.BStr)] out string dateTimeUTC, [MarshalAs(UnmanagedType.BStr)] out string dateTimeLocal, out bool isPaused);
        
        /// <summary>
        /// Gets the pane\'s offset in seconds from the start of that pane's playback, useful when the clips cover different time periods
        /// </summary>
        /// <param name="paneId">The pane ID to be queried</param>
        /// <param name="offsetSeconds">the playback offset for the pane</param>
        public virtual extern  ResultCode GetPaneSyncOffset([In()] int paneId, out int offsetSeconds);

        /// <summary>
        /// IPlayback2 repeats the playback members. Calls made through it reach the same COM object
        /// as the public methods.
        /// </summary>
        extern ResultCode IPlayback2.MediaStreamPlayback([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);
        
        extern ResultCode IPlayback2.PlaybackStartFromOffset([In()] int offsetSeconds);
        
        extern ResultCode IPlayback2.PlaybackSeekToOffset([In()] int offsetSeconds);
        
        extern ResultCode IPlayback2.PlaybackSeekToEnd();
        
        extern ResultCode IPlayback2.PlaybackStop();
        
        extern ResultCode IPlayback2.PlaybackExecute([In()] StreamingAction action);
        
        extern ResultCode IPlayback2.PlaybackFrameStep([In()] int speed);
        
        extern ResultCode IPlayback2.GetPlaybackMaxOffset(out int maxOffsetSeconds);
        
        extern ResultCode IPlayback2.GetPlaybackStatus(out int speed, out int offsetSeconds, [MarshalAs(UnmanagedType.BStr)] out string dateTimeUTC, [MarshalAs(UnmanagedType.BStr)] out string dateTimeLocal, out bool isPaused);
        
        extern ResultCode IPlayback2.GetPaneSyncOffset([In()] int paneId, out int offsetSeconds);
        
        /// <summary>
        /// Opens playback vidoe steam on the specified pane.
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="streamId">stream identifer</param>
        /// <param name="clipLocation">stream to be played.</param>
        public virtual extern  ResultCode MediaStreamPlaybackVideo([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);

        /// <summary>
        /// Opens playback audio steam on the specified pane.
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="streamId">stream identifer</param>
        /// <param name="clipLocation">stream to be played</param>
        public virtual extern  ResultCode MediaStreamPlaybackAudio([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);

        /// <summary>
        /// IPlayback3 repeats the IPlayback2 list and then adds separate video and audio playback
        /// openers.
        /// </summary>
        extern ResultCode IPlayback3.MediaStreamPlayback([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);
        
        extern ResultCode IPlayback3.PlaybackStartFromOffset([In()] int offsetSeconds);
        
        extern ResultCode IPlayback3.PlaybackSeekToOffset([In()] int offsetSeconds);
        
        extern ResultCode IPlayback3.PlaybackSeekToEnd();
        
        extern ResultCode IPlayback3.PlaybackStop();
        
        extern ResultCode IPlayback3.PlaybackExecute([In()] StreamingAction action);
        
        extern ResultCode IPlayback3.PlaybackFrameStep([In()] int speed);
        
        extern ResultCode IPlayback3.GetPlaybackMaxOffset(out int maxOffsetSeconds);
        
        extern ResultCode IPlayback3.GetPlaybackStatus(out int speed, out int offsetSeconds, [MarshalAs(UnmanagedType.BStr)] out string dateTimeUTC, [MarshalAs(UnmanagedType.BStr)] out string dateTimeLocal, out bool isPaused);
        
        extern ResultCode IPlayback3.GetPaneSyncOffset([In()] int paneId, out int offsetSeconds);
        
        /// <summary>
        /// This and the next member are the additions over IPlayback2.
        /// </summary>
        extern ResultCode IPlayback3.MediaStreamPlaybackVideo([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);
        
        extern ResultCode IPlayback3.MediaStreamPlaybackAudio([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);

        /// <summary>
        /// Starts playback of all opened panes from the specified time code same as pressing PLAY button. 
        /// </summary>
        /// <param name="startUtc">time offset in UTC</param>
        public virtual extern  ResultCode PlaybackStartFrom([In()] System.DateTime startUtc);

        /// <summary>
        /// This selects how panes are kept in step during playback; the PlaybackSyncType values
        /// decide the mode.
        /// </summary>
        public virtual extern ResultCode SetPlaybackSyncType([In()] PlaybackSyncType Type);

        /// <summary>
        /// IPlayback4 repeats the IPlayback3 list and adds the DateTime start and the sync type
        /// setter.
        /// </summary>
        extern ResultCode IPlayback4.MediaStreamPlayback([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);
        
        extern ResultCode IPlayback4.PlaybackStartFromOffset([In()] int offsetSeconds);
        
        extern ResultCode IPlayback4.PlaybackSeekToOffset([In()] int offsetSeconds);
        
        extern ResultCode IPlayback4.PlaybackSeekToEnd();
        
        extern ResultCode IPlayback4.PlaybackStop();
        
        extern ResultCode IPlayback4.PlaybackExecute([In()] StreamingAction action);
        
        extern ResultCode IPlayback4.PlaybackFrameStep([In()] int speed);
        
        extern ResultCode IPlayback4.GetPlaybackMaxOffset(out int maxOffsetSeconds);
        
        extern ResultCode IPlayback4.GetPlaybackStatus(out int speed, out int offsetSeconds, [MarshalAs(UnmanagedType.BStr)] out string dateTimeUTC, [MarshalAs(UnmanagedType.BStr)] out string dateTimeLocal, out bool isPaused);
        
        extern ResultCode IPlayback4.GetPaneSyncOffset([In()] int paneId, out int offsetSeconds);
        
        extern ResultCode IPlayback4.MediaStreamPlaybackVideo([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);
        
        extern ResultCode IPlayback4.MediaStreamPlaybackAudio([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);
        
        /// <summary>
        /// The start time is passed as a DateTime; the public method names it startUtc.
        /// </summary>
        extern ResultCode IPlayback4.PlaybackStartFrom([In()] System.DateTime startUtc);
        
        /// <summary>
        /// This and PlaybackStartFrom are the additions over IPlayback3.
        /// </summary>
        extern ResultCode IPlayback4.SetPlaybackSyncType([In()] PlaybackSyncType Type);

        /// <summary>
        /// Opens video steam on the specified pane for playback. A pane will move (maintaining aspect ratio) close to the specified offset, while 
        /// PlaybackStartFromOffset attempts to maintain the pane\'s display location (possibly distorting the aspect ratio).
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="Type">stream type</param>
        /// <param name="streamId">stream identifer</param>
        /// <param name="clipLocation">stream to be played. The stream is expected to be a .mpeg file of specific format.</param>
        public virtual extern  ResultCode MediaStreamPlayback2([In()] int paneId, [In()] StreamType Type, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation, [In()] [MarshalAs(UnmanagedType.BStr)] string args);

        /// <summary>
        /// Extract requested media file item to local system
        /// </summary>
        /// <param name="fileStreamId">id of the file that contains the requested media item</param>
        /// <param name="clipLocation">Media file URI</param>
        /// <param name="destinationLocation">The location of the destination file (ex. "c:\clips\clip.adv")</param>
        public virtual extern  ResultCode ExtractMediaFileItem([In()] int fileStreamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation, [In()] [MarshalAs(UnmanagedType.BStr)] string destinationLocation);

        /// <summary>
        /// The playlist is passed as a COM interface pointer, not as a SafeArray.
        /// </summary>
        public virtual extern  ResultCode MediaPlaylistPlayback([In()] int paneId, [In()] StreamType Type, [In()] [MarshalAs(UnmanagedType.Interface)] IMediaPlaybackPlaylist playlist);

        public virtual extern  ResultCode StartSession([In()] int paneId);

        public virtual extern  ResultCode StopSession([In()] int paneId);

        public virtual extern  ResultCode ConfigurationMenu([In()] int paneId);

        public virtual extern  ResultCode Flip([In()] int paneId);

        public virtual extern  ResultCode FocusOut([In()] int paneId, [In()] bool Start);

        public virtual extern  ResultCode FocusIn([In()] int paneId, [In()] bool Start);

        public virtual extern  ResultCode IrisAuto([In()] int paneId);

        public virtual extern  ResultCode IrisIn([In()] int paneId, [In()] bool Start);

        public virtual extern  ResultCode IrisOut([In()] int paneId, [In()] bool Start);

        public virtual extern  ResultCode PanLeft([In()] int paneId, [In()] int speed);

        public virtual extern  ResultCode PanRight([In()] int paneId, [In()] int speed);

        public virtual extern  ResultCode TiltUp([In()] int paneId, [In()] int speed);

        public virtual extern  ResultCode TiltDown([In()] int paneId, [In()] int speed);

        public virtual extern  ResultCode ZoomIn([In()] int paneId, [In()] bool Start);

        public virtual extern  ResultCode ZoomOut([In()] int paneId, [In()] bool Start);

        public virtual extern  ResultCode AddPreset([In()] int paneId);

        public virtual extern  ResultCode ClearPreset([In()] int paneId, [In()] int presetId);

        public virtual extern  ResultCode RunPreset([In()] int paneId, [In()] int presetId);

        public virtual extern  ResultCode SetPreset([In()] int paneId, [In()] int presetId);

        public virtual extern  ResultCode CancelDefinePattern([In()] int paneId, [In()] int patternId);

        public virtual extern  ResultCode BeginDefinePattern([In()] int paneId, [In()] int patternId);

        public virtual extern  ResultCode EndDefinePattern([In()] int paneId, [In()] int patternId);

        public virtual extern  ResultCode RunPattern([In()] int paneId, [In()] bool repeat, [In()] int patternId);

        public virtual extern  ResultCode RunSequence([In()] int paneId, [In()] int sequenceId);

        /// <summary>
        /// IVideoPtz2 is qualified with the Recorders namespace; this is the same name used in the
        /// class's interface list, so it must stay qualified the same way.
        /// </summary>
        extern ResultCode Recorders.IVideoPtz2.StartSession([In()] int paneId);

        extern ResultCode Recorders.IVideoPtz2.StopSession([In()] int paneId);

        extern ResultCode Recorders.IVideoPtz2.ConfigurationMenu([In()] int paneId);

        extern ResultCode Recorders.IVideoPtz2.Flip([In()] int paneId);

        extern ResultCode Recorders.IVideoPtz2.FocusOut([In()] int paneId, [In()] bool Start);

        extern ResultCode Recorders.IVideoPtz2.FocusIn([In()] int paneId, [In()] bool Start);

        extern ResultCode Recorders.IVideoPtz2.IrisAuto([In()] int paneId);

        extern ResultCode Recorders.IVideoPtz2.IrisIn([In()] int paneId, [In()] bool Start);

        extern ResultCode Recorders.IVideoPtz2.IrisOut([In()] int paneId, [In()] bool Start);

        extern ResultCode Recorders.IVideoPtz2.PanLeft([In()] int paneId, [In()] int speed);

        extern ResultCode Recorders.IVideoPtz2.PanRight([In()] int paneId, [In()] int speed);

        extern ResultCode Recorders.IVideoPtz2.TiltUp([In()] int paneId, [In()] int speed);

        extern ResultCode Recorders.IVideoPtz2.TiltDown([In()] int paneId, [In()] int speed);

        extern ResultCode Recorders.IVideoPtz2.ZoomIn([In()] int paneId, [In()] bool Start);

        extern ResultCode Recorders.IVideoPtz2.ZoomOut([In()] int paneId, [In()] bool Start);

        extern ResultCode Recorders.IVideoPtz2.AddPreset([In()] int paneId);

        extern ResultCode Recorders.IVideoPtz2.ClearPreset([In()] int paneId, [In()] int presetId);

        extern ResultCode Recorders.IVideoPtz2.RunPreset([In()] int paneId, [In()] int presetId);

        extern ResultCode Recorders.IVideoPtz2.SetPreset([In()] int paneId, [In()] int presetId);

        extern ResultCode Recorders.IVideoPtz2.CancelDefinePattern([In()] int paneId, [In()] int patternId);

        extern ResultCode Recorders.IVideoPtz2.BeginDefinePattern([In()] int paneId, [In()] int patternId);

        extern ResultCode Recorders.IVideoPtz2.EndDefinePattern([In()] int paneId, [In()] int patternId);

        extern ResultCode Recorders.IVideoPtz2.RunPattern([In()] int paneId, [In()] bool repeat, [In()] int patternId);

        extern ResultCode Recorders.IVideoPtz2.RunSequence([In()] int paneId, [In()] int sequenceId);

        /// <summary>
        /// The dwell time is a plain int that applies to picture-in-picture as a whole, not per
        /// pane.
        /// </summary>
        public virtual extern  ResultCode SetPipDwellTime([In()] int dwellTime);

        public virtual extern  ResultCode ShowPIP([In()] bool show);

        public virtual extern  ResultCode TiltUpLeft([In()] int paneId, [In()] int speed);

        public virtual extern  ResultCode TiltUpRight([In()] int paneId, [In()] int speed);

        public virtual extern  ResultCode TiltDownLeft([In()] int paneId, [In()] int speed);

        public virtual extern  ResultCode TiltDownRight([In()] int paneId, [In()] int speed);

        /// <summary>
        /// The pane and control ids are both plain ints.
        /// </summary>
        public virtual extern  ResultCode MovePIP([In()] int paneId, [In()] int controlId);

        /// <summary>
        /// The timeout is passed as a plain int; its unit is not declared.
        /// </summary>
        public virtual extern  ResultCode OpenStream([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI, [In()] int timeout);

        public virtual extern  ResultCode OpenClip([In()] int paneId, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.BStr)] string clipLocation);

        /// <summary>
        /// Closes opened pane.
        /// </summary>
        /// <param name="paneId">pane number</param>
        public virtual extern  ResultCode Close([In()] int paneId);
        
        /// <summary>
        /// Starts (or continues) a playback session in PLAY mode with a forward speed of 1.
        /// </summary>
        public virtual extern  ResultCode Play();
        
        /// <summary>
        /// Pauses live or playback video. Does not pause audio video is set.
        /// </summary>
        public virtual extern  ResultCode Pause();
        
        /// <summary>
        /// Unlike Pause, this has no documented behaviour here; it takes no pane and returns only a
        /// ResultCode.
        /// </summary>
        public virtual extern  ResultCode Stop();
        
        /// <summary>
        /// Advances video forward 0-2 seconds, depending on speed (changes to PLAY mode if playback mode)
        /// </summary>
        public virtual extern  ResultCode FastForward(out StreamingAction action);
        
        /// <summary>
        /// Advances video backwards 0-2 seconds, depending on speed. (Changes to playback mode if in live mode)
        /// </summary>
        public virtual extern  ResultCode Reverse(out StreamingAction action);
        
        /// <summary>
        /// Movies forward or backward the number of specified frame steps
        /// </summary>
        /// <param name="steps">number of frames to step</param>
        public virtual extern  ResultCode FrameStep([In()] int steps);

        /// <summary>
        /// Opens video steam on the specified pane with a given start time.
        /// </summary>
        /// <param name="paneId">pane number</param>
        /// <param name="mediaURI">stream to be played</param>
        /// <param name="startTime">time in utc relative ms to start</param>
        public virtual extern  ResultCode OpenStreamEx([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI, [In()] [MarshalAs(UnmanagedType.BStr)] string startTime, [In()] bool startPaused, [In()] bool startAudio, [In()] int timeout);

        /// <summary>
        /// Pairs with GetPaneExternalControlState, which reads back the flag set here per pane.
        /// </summary>
        public virtual extern  ResultCode SetPaneExternalControlState([In()] int paneId, [In()] bool externallyControlled);

        /// <summary>
        /// This returns a bool directly instead of a ResultCode, so the caller gets no result code
        /// for it.
        /// </summary>
        public virtual extern  bool GetPaneExternalControlState([In()] int paneId);

        /// <summary>
        /// Presets are passed as a SafeArray of dispatch objects of type VirtualPresetItem.
        /// </summary>
        public virtual extern  ResultCode SetVirtualPresets([In()] int paneId, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH, SafeArrayUserDefinedSubType=typeof(VirtualPresetItem))] Array virtualPresets);

        /// <summary>
        /// IVideoControl2 repeats every IVideoControl member and then adds shared surface, dewarp,
        /// audio/video split, mask, rendered frame, minimum size and frame duration members.
        /// </summary>
        extern ResultCode IVideoControl2.SetPaneLayout([In()] [MarshalAs(UnmanagedType.BStr)] string paneLayout);

        extern ResultCode IVideoControl2.MediaStreamRender([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI);

        extern ResultCode IVideoControl2.MediaStreamRenderEx([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI, [In()] int adminPort);

        extern ResultCode IVideoControl2.MediaStreamStop([In()] int paneId);

        extern ResultCode IVideoControl2.MediaStreamStopAll();
        
        extern ResultCode IVideoControl2.Resize();
        
        extern ResultCode IVideoControl2.GetPaneIdFromPoint([In()] int xPos, [In()] int yPos, out int paneId);
        
        extern ResultCode IVideoControl2.SetPanePermissions([In()] int paneId, [In()] PanePermissions PanePermissions);
        
        extern ResultCode IVideoControl2.SuspendVideo();

        extern ResultCode IVideoControl2.ResumeVideo();
        
        extern ResultCode IVideoControl2.SetBandwidthLimit([In()] int limit);
        
        extern ResultCode IVideoControl2.GetPaneDetails([In()] int paneId, [Out()] [MarshalAs(UnmanagedType.Interface)] out IVideoPaneDetails videoPaneDetails);

        extern ResultCode IVideoControl2.AudioStreamStart([In()] int paneId);
        
        extern ResultCode IVideoControl2.AudioStreamStop();
        
        extern ResultCode IVideoControl2.AudioStreamPause();
        
        extern ResultCode IVideoControl2.AudioStreamPlay();
        
        extern ResultCode IVideoControl2.AudioStreamVolume([In()] int Volume);
        /// <summary>
        /// This is read-only, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl2.VideoDeviceStatus {
            get;
        }
        /// <summary>
        /// This is read-only, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl2.AudioDeviceStatus {
            get;
        }
        /// <summary>
        /// This is readable and writable, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl2.VideoSuspension {
            get;
            [param: In]
            set;
        }
        /// <summary>
        /// This is readable and writable, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl2.InvestigatorMode {
            get;
            [param: In]
            set;
        }
        /// <summary>
        /// This is readable and writable, as in IVideoControl.
        /// </summary>
        extern VideoMode IVideoControl2.VideoControlMode {
            get;
            [param: In]
            set;
        }
        
        /// <summary>
        /// The out order is height then width, as in the public GetCurrentImageFromPaneId.
        /// </summary>
        extern ResultCode IVideoControl2.GetCurrentImageFromPaneId([In()] int paneId, out int imageHeight, out int imageWidth, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out Array imageBuffer);

        extern ResultCode IVideoControl2.SetToolTipStrings([In()] int lingerTime, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH, SafeArrayUserDefinedSubType=typeof(ToolTipItem))] Array toolTips);
        
        extern ResultCode IVideoControl2.GetPaneAspectRatio([In()] int paneId, out int offsetX, out int offsetY, out float paneAspect, out float videoAspect);
        
        extern ResultCode IVideoControl2.SetWindowPosition([In()] int Left, [In()] int Top, [In()] int width, [In()] int height);
        
        /// <summary>
        /// The result is marshalled as IDispatch, so the caller gets a late-bound object for the
        /// named interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object IVideoControl2.GetInterface([In()] [MarshalAs(UnmanagedType.BStr)] string interfaceName);
        
        /// <summary>
        /// Members from here on are the additions over IVideoControl.
        /// </summary>
        extern ResultCode IVideoControl2.InitializeSharedSurface([In()] int pSharedHandle, [In()] int width, [In()] int height, [In()] int adapterId, [In()] int Format);
        
        extern ResultCode IVideoControl2.RenderFrame();

        extern ResultCode IVideoControl2.IsDewarpFisheyeLens([In] int paneId, out int result);

        extern ResultCode IVideoControl2.SetPreferredDeWarpSelection([In] int paneId, [In] WarpType DeWarpOption);
        
        extern ResultCode IVideoControl2.SetPreferredMountType([In] int paneId, [In] IDLMountType MountTypeSelected);
        
        extern ResultCode IVideoControl2.SetPaneCustomAudio([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI);
        
        extern ResultCode IVideoControl2.IsEptzAvailableAndSelected([In()] int paneId, out int IsEptzAvailableAndSelected, out WarpType WarpTypeAvailable);

        extern ResultCode IVideoControl2.MediaStreamRenderVideo([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string videoUri);

        extern ResultCode IVideoControl2.MediaStreamRenderAudio([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string audioUri);

        extern ResultCode IVideoControl2.MediaStreamStopVideo([In()] int paneId);
        extern ResultCode IVideoControl2.MediaStreamStopAudio([In()] int paneId);
        /// <summary>
        /// The mask is passed as an int, not as an array, together with its image width and height.
        /// </summary>
        extern ResultCode IVideoControl2.SetBitMask([In()] int paneId, [In()] int pBitMask, [In()] int width, [In()] int height);
        /// <summary>
        /// The out order here is width then height, the reverse of GetCurrentImageFromPaneId, so
        /// callers that swap between the two must also swap the argument order.
        /// </summary>
        extern ResultCode IVideoControl2.GetRenderedFrame([In()] int paneId, [In()] OverlayOptionsType OverlayOptionsType, out int imageWidth, out int imageHeight, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out Array imageBuffer);
        extern ResultCode IVideoControl2.SetVideoControlMinimumSize([In()] int minimumWidth, [In()] int minimumHeight);
        extern ResultCode IVideoControl2.GetLiveFrameDuration(out int frameExpiryDuration);
        extern ResultCode IVideoControl2.SetLiveFrameDuration([In()] int frameExpiryDuration);

        /// <summary>
        /// IVideoControl3 repeats the IVideoControl2 list and adds NotifyPendingConnections.
        /// </summary>
        extern ResultCode IVideoControl3.SetPaneLayout([In()] [MarshalAs(UnmanagedType.BStr)] string paneLayout);

        extern ResultCode IVideoControl3.MediaStreamRender([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI);

        extern ResultCode IVideoControl3.MediaStreamRenderEx([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI, [In()] int adminPort);

        extern ResultCode IVideoControl3.MediaStreamStop([In()] int paneId);

        extern ResultCode IVideoControl3.MediaStreamStopAll();
        
        extern ResultCode IVideoControl3.Resize();
        
        extern ResultCode IVideoControl3.GetPaneIdFromPoint([In()] int xPos, [In()] int yPos, out int paneId);
        
        extern ResultCode IVideoControl3.SetPanePermissions([In()] int paneId, [In()] PanePermissions PanePermissions);
        
        extern ResultCode IVideoControl3.SuspendVideo();

        extern ResultCode IVideoControl3.ResumeVideo();
        
        extern ResultCode IVideoControl3.SetBandwidthLimit([In()] int limit);
        
        extern ResultCode IVideoControl3.GetPaneDetails([In()] int paneId, [Out()] [MarshalAs(UnmanagedType.Interface)] out IVideoPaneDetails videoPaneDetails);

        extern ResultCode IVideoControl3.AudioStreamStart([In()] int paneId);
        
        extern ResultCode IVideoControl3.AudioStreamStop();
        
        extern ResultCode IVideoControl3.AudioStreamPause();
        
        extern ResultCode IVideoControl3.AudioStreamPlay();
        
        extern ResultCode IVideoControl3.AudioStreamVolume([In()] int Volume);
        /// <summary>
        /// This is read-only, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl3.VideoDeviceStatus {
            get;
        }
        /// <summary>
        /// This is read-only, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl3.AudioDeviceStatus {
            get;
        }
        /// <summary>
        /// This is readable and writable, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl3.VideoSuspension {
            get;
            [param: In]
            set;
        }
        /// <summary>
        /// This is readable and writable, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl3.InvestigatorMode {
            get;
            [param: In]
            set;
        }
        /// <summary>
        /// This is readable and writable, as in IVideoControl.
        /// </summary>
        extern VideoMode IVideoControl3.VideoControlMode {
            get;
            [param: In]
            set;
        }
        
        /// <summary>
        /// The out order is height then width, as in the public GetCurrentImageFromPaneId.
        /// </summary>
        extern ResultCode IVideoControl3.GetCurrentImageFromPaneId([In()] int paneId, out int imageHeight, out int imageWidth, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out Array imageBuffer);

        extern ResultCode IVideoControl3.SetToolTipStrings([In()] int lingerTime, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH, SafeArrayUserDefinedSubType=typeof(ToolTipItem))] Array toolTips);
        
        extern ResultCode IVideoControl3.GetPaneAspectRatio([In()] int paneId, out int offsetX, out int offsetY, out float paneAspect, out float videoAspect);
        
        extern ResultCode IVideoControl3.SetWindowPosition([In()] int Left, [In()] int Top, [In()] int width, [In()] int height);
        
        /// <summary>
        /// The result is marshalled as IDispatch, so the caller gets a late-bound object for the
        /// named interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object IVideoControl3.GetInterface([In()] [MarshalAs(UnmanagedType.BStr)] string interfaceName);
        
        extern ResultCode IVideoControl3.InitializeSharedSurface([In()] int pSharedHandle, [In()] int width, [In()] int height, [In()] int adapterId, [In()] int Format);
        
        extern ResultCode IVideoControl3.RenderFrame();

        extern ResultCode IVideoControl3.IsDewarpFisheyeLens([In] int paneId, out int result);

        extern ResultCode IVideoControl3.SetPreferredDeWarpSelection([In] int paneId, [In] WarpType DeWarpOption);
        
        extern ResultCode IVideoControl3.SetPreferredMountType([In] int paneId, [In] IDLMountType MountTypeSelected);
        
        extern ResultCode IVideoControl3.SetPaneCustomAudio([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI);
        
        extern ResultCode IVideoControl3.IsEptzAvailableAndSelected([In()] int paneId, out int IsEptzAvailableAndSelected, out WarpType WarpTypeAvailable);

        extern ResultCode IVideoControl3.MediaStreamRenderVideo([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string videoUri);

        extern ResultCode IVideoControl3.MediaStreamRenderAudio([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string audioUri);

        extern ResultCode IVideoControl3.MediaStreamStopVideo([In()] int paneId);
        extern ResultCode IVideoControl3.MediaStreamStopAudio([In()] int paneId);
        extern ResultCode IVideoControl3.SetBitMask([In()] int paneId, [In()] int pBitMask, [In()] int width, [In()] int height);
        /// <summary>
        /// The out order is width then height, as in GetRenderedFrame.
        /// </summary>
        extern ResultCode IVideoControl3.GetRenderedFrame([In()] int paneId, [In()] OverlayOptionsType OverlayOptionsType, out int imageWidth, out int imageHeight, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out Array imageBuffer);
        extern ResultCode IVideoControl3.SetVideoControlMinimumSize([In()] int minimumWidth, [In()] int minimumHeight);
        extern ResultCode IVideoControl3.GetLiveFrameDuration(out int frameExpiryDuration);
        extern ResultCode IVideoControl3.SetLiveFrameDuration([In()] int frameExpiryDuration);
        /// <summary>
        /// This is the only member that IVideoControl3 adds over IVideoControl2.
        /// </summary>
        extern ResultCode IVideoControl3.NotifyPendingConnections([In()] int connectionCount);

        /// <summary>
        /// IVideoControl4 repeats the IVideoControl3 list and adds the live stream capture pair.
        /// </summary>
        extern ResultCode IVideoControl4.SetPaneLayout([In()] [MarshalAs(UnmanagedType.BStr)] string paneLayout);

        extern ResultCode IVideoControl4.MediaStreamRender([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI);

        extern ResultCode IVideoControl4.MediaStreamRenderEx([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI, [In()] int adminPort);

        extern ResultCode IVideoControl4.MediaStreamStop([In()] int paneId);

        extern ResultCode IVideoControl4.MediaStreamStopAll();
        
        extern ResultCode IVideoControl4.Resize();
        
        extern ResultCode IVideoControl4.GetPaneIdFromPoint([In()] int xPos, [In()] int yPos, out int paneId);
        
        extern ResultCode IVideoControl4.SetPanePermissions([In()] int paneId, [In()] PanePermissions PanePermissions);
        
        extern ResultCode IVideoControl4.SuspendVideo();

        extern ResultCode IVideoControl4.ResumeVideo();
        
        extern ResultCode IVideoControl4.SetBandwidthLimit([In()] int limit);
        
        extern ResultCode IVideoControl4.GetPaneDetails([In()] int paneId, [Out()] [MarshalAs(UnmanagedType.Interface)] out IVideoPaneDetails videoPaneDetails);

        extern ResultCode IVideoControl4.AudioStreamStart([In()] int paneId);
        
        extern ResultCode IVideoControl4.AudioStreamStop();
        
        extern ResultCode IVideoControl4.AudioStreamPause();
        
        extern ResultCode IVideoControl4.AudioStreamPlay();
        
        extern ResultCode IVideoControl4.AudioStreamVolume([In()] int Volume);
        /// <summary>
        /// This is read-only, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl4.VideoDeviceStatus {
            get;
        }
        /// <summary>
        /// This is read-only, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl4.AudioDeviceStatus {
            get;
        }
        /// <summary>
        /// This is readable and writable, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl4.VideoSuspension {
            get;
            [param: In]
            set;
        }
        /// <summary>
        /// This is readable and writable, as in IVideoControl.
        /// </summary>
        extern bool IVideoControl4.InvestigatorMode {
            get;
            [param: In]
            set;
        }
        /// <summary>
        /// This is readable and writable, as in IVideoControl.
        /// </summary>
        extern VideoMode IVideoControl4.VideoControlMode {
            get;
            [param: In]
            set;
        }
        
        /// <summary>
        /// The out order is height then width, as in the public GetCurrentImageFromPaneId.
        /// </summary>
        extern ResultCode IVideoControl4.GetCurrentImageFromPaneId([In()] int paneId, out int imageHeight, out int imageWidth, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out Array imageBuffer);

        extern ResultCode IVideoControl4.SetToolTipStrings([In()] int lingerTime, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH, SafeArrayUserDefinedSubType=typeof(ToolTipItem))] Array toolTips);
        
        extern ResultCode IVideoControl4.GetPaneAspectRatio([In()] int paneId, out int offsetX, out int offsetY, out float paneAspect, out float videoAspect);
        
        extern ResultCode IVideoControl4.SetWindowPosition([In()] int Left, [In()] int Top, [In()] int width, [In()] int height);
        
        /// <summary>
        /// The result is marshalled as IDispatch, so the caller gets a late-bound object for the
        /// named interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object IVideoControl4.GetInterface([In()] [MarshalAs(UnmanagedType.BStr)] string interfaceName);
        
        extern ResultCode IVideoControl4.InitializeSharedSurface([In()] int pSharedHandle, [In()] int width, [In()] int height, [In()] int adapterId, [In()] int Format);
        
        extern ResultCode IVideoControl4.RenderFrame();

        extern ResultCode IVideoControl4.IsDewarpFisheyeLens([In] int paneId, out int result);

        extern ResultCode IVideoControl4.SetPreferredDeWarpSelection([In] int paneId, [In] WarpType DeWarpOption);
        
        extern ResultCode IVideoControl4.SetPreferredMountType([In] int paneId, [In] IDLMountType MountTypeSelected);
        
        extern ResultCode IVideoControl4.SetPaneCustomAudio([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string mediaURI);
        
        extern ResultCode IVideoControl4.IsEptzAvailableAndSelected([In()] int paneId, out int IsEptzAvailableAndSelected, out WarpType WarpTypeAvailable);

        extern ResultCode IVideoControl4.MediaStreamRenderVideo([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string videoUri);

        extern ResultCode IVideoControl4.MediaStreamRenderAudio([In()] int paneId, [In()] [MarshalAs(UnmanagedType.BStr)] string audioUri);

        extern ResultCode IVideoControl4.MediaStreamStopVideo([In()] int paneId);
        extern ResultCode IVideoControl4.MediaStreamStopAudio([In()] int paneId);
        extern ResultCode IVideoControl4.SetBitMask([In()] int paneId, [In()] int pBitMask, [In()] int width, [In()] int height);
        /// <summary>
        /// The out order is width then height, as in GetRenderedFrame.
        /// </summary>
        extern ResultCode IVideoControl4.GetRenderedFrame([In()] int paneId, [In()] OverlayOptionsType OverlayOptionsType, out int imageWidth, out int imageHeight, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out Array imageBuffer);
        extern ResultCode IVideoControl4.SetVideoControlMinimumSize([In()] int minimumWidth, [In()] int minimumHeight);
        extern ResultCode IVideoControl4.GetLiveFrameDuration(out int frameExpiryDuration);
        extern ResultCode IVideoControl4.SetLiveFrameDuration([In()] int frameExpiryDuration);
        extern ResultCode IVideoControl4.NotifyPendingConnections([In()] int connectionCount);
        /// <summary>
        /// The config is passed as a COM interface pointer.
        /// </summary>
        extern ResultCode IVideoControl4.StartLiveStreamCapture([In()] [MarshalAs(UnmanagedType.Interface)] ILiveImageCaptureStreamConfig config);
        extern ResultCode IVideoControl4.StopLiveStreamCapture();
    }
}
