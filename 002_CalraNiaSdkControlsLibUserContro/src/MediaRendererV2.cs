namespace CalraNia.Sdk.ControlsLib.UserControls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Resources;

    using CalraNia.Sdk.ControlsLib.Common;
    using CalraNia.Sdk.ControlsLib.Interface;

    /// <summary>
    /// MediaRendererControl for SDK version 4.2.0.0
    /// </summary>
    public partial class MediaRendererV2 : UserControl, IMediaManager2, IMediaManager, IPtz2, IPtz, IStreaming, IInvestigator, IVideoSuspension, IBandwidthLimiter, IStillImageCapture, IOverlay, IPlayback2, IPlayback, IExternalInteraction, IWarp, IStreamingPlayback, IDisposable
    {        
        /// <summary>
        /// Raises the AudioStateChange event.
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="status">Audio playback status</param>
        public void RaiseAudioStateChangeEvent(int paneId, AudioStatus status)
        {
            // Dispatcher.Invoke runs the body on the UI thread and blocks the caller until it
            // finishes, so the native audio callback can arrive on any thread and the handlers
            // still run on the UI thread. Calling this from the UI thread runs the body directly.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // The control may have been torn down between the native callback and the
                // dispatch, so validity is checked again inside the UI-thread body rather than
                // before Invoke.
                if (this.IsValidControl())
                {
                    // Once the event token is cancelled, no further audio events are raised. The
                    // OperationCanceledException propagates out of Invoke to the thread that
                    // called this method.
                    _eventTokenSource.Token.ThrowIfCancellationRequested();
                    // The native status is mapped to PaneAudioStatus by name. Any name with no
                    // matching member becomes PaneAudioStatus.Unknown instead of throwing.
                    PaneAudioStatus status2 = GetEnumCode<PaneAudioStatus>(status.ToString(), PaneAudioStatus.Unknown);
                    // The event always reports OK as its result code, because the status value
                    // itself carries the outcome.
                    this.OnAudioStateChange(new AudioStateChangeEventArgs(paneId, GetMediaResultCode(ResultCode.OK), status2));
                }
            }));
        }

        /// <summary>
        /// Set the pane layout of the native control and resize it on success
        /// </summary>
        /// <param name="paneLayout">Pane layout xml</param>
        /// <returns>The MediaResultCode</returns>
        public MediaResultCode SetPaneLayout(string paneLayout)
        {
            // Unlike the other calls, this one checks only the ActiveX reference and its
            // initialized flag, not the full IsValidControl check. A layout can therefore be
            // applied before the control is otherwise fully valid.
            if (this._axControl == null || !this._isAxControlInitialized)
            {
                // -1000 is the value every method in this class returns when the native control
                // cannot be used. Callers compare against it.
                return (MediaResultCode)(-1000);
            }

            // -9999 stays the result only if nothing below assigns one. Every path through the try
            // or catch overwrites it.
            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // The video control instance is bound lazily on the first layout call. The methods
                // that use _videoControlInstance depend on this having happened.
                if (!this._instanceSet)
                {
                    this.SetVideoControlInstance();
                }

                ResultCode result = this._axControl.SetPaneLayout(paneLayout);
                returnValue = GetMediaResultCode(result);
                // The cached layout and the host size change only when the native control accepts
                // the layout. On failure the previous CurrentLayout and size are kept.
                if (returnValue == (MediaResultCode)0)
                {
                    // The layout is parsed from the same XML the native control just accepted, so
                    // CurrentLayout matches what is on screen. A parse exception here is caught
                    // below and returned as a result code, even though the native control has
                    // already switched layout.
                    this.CurrentLayout = VideoLayout.GetLayoutFromXml(paneLayout);
                    // The resize must follow the CurrentLayout update, because it sizes the hosted
                    // control for the new layout.
                    this.ResizeAxControl();
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and then turned into a result code, so this method never
                // throws to its caller.
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Render media from the specified uri
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="mediaUri">The Uri from which media has to be rendered.</param>
        /// <returns>The MediaResultCode</returns>
        public MediaResultCode MediaStreamRender(int paneId, string mediaUri)
        {
            // A pane stream is started only on a valid control. Otherwise the call returns -1000
            // without touching native code.
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // The result comes directly from the native control. paneId and mediaUri are
                // passed through unchecked, so out-of-range panes or bad URIs are reported only by
                // the native result.
                ResultCode result = this._axControl.MediaStreamRender(paneId, mediaUri);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Stop media streaming
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <returns>The MediaResultCode</returns>
        public MediaResultCode MediaStreamStop(int paneId)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                ResultCode result = this._axControl.MediaStreamStop(paneId);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Call native control GetLiveFrameDuration to get the number of milli seconds that a frame is cached.
        /// </summary>
        /// <param name="frameExpiryDuration">Number of milli seconds frame is cached</param>
        /// <returns>The MediaResultCode</returns>
        public MediaResultCode GetLiveFrameDuration(out int frameExpiryDuration)
        {
            // There is no IsValidControl guard here. If the video control instance has not been
            // bound yet, the call fails inside the try and is reported as an exception result
            // code.
            MediaResultCode returnValue = (MediaResultCode)(-9999);
            // The out value is set to 0 first, so callers get a defined value on every return,
            // including when an exception is thrown.
            frameExpiryDuration = 0;
            try
            {
                // The value is in milliseconds, as stated in the summary. On success it is
                // whatever the native side returns.
                ResultCode result = this._videoControlInstance.GetLiveFrameDuration(out frameExpiryDuration);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }
        /// <summary>
        /// Call native control SetLiveFrameDuration to set the number of milli seconds that a frame is cached.
        /// </summary>
        /// <param name="frameExpiryDuration">Number of milli seconds to cache frame</param>
        /// <returns>The MediaResultCode</returns>
        public MediaResultCode SetLiveFrameDuration(int frameExpiryDuration)
        {
            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // The value is passed through unchecked. Any range check on the milliseconds
                // happens only in native code and shows up as its result code.
                ResultCode result = this._videoControlInstance.SetLiveFrameDuration(frameExpiryDuration);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Render a video from the specified uri
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="videoUri">The Uri from which video has to be rendered.</param>        
        /// <returns>The PaneErrorCode</returns>
        public MediaResultCode MediaStreamRenderVideo(int paneId, string videoUri)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // This starts the video stream only. MediaStreamRenderAudio handles audio for the
                // same pane separately.
                ResultCode result =
                    this._axControl.MediaStreamRenderVideo(paneId, videoUri);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Render audio from the specified uri
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="audioUri">The Uri from which audio has to be rendered.</param>        
        /// <returns>The MediaResultCode</returns>
        public MediaResultCode MediaStreamRenderAudio(int paneId, string audioUri)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // This starts the audio stream only. Audio state changes come back later through
                // RaiseAudioStateChangeEvent.
                ResultCode result =
                    this._axControl.MediaStreamRenderAudio(paneId, audioUri);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Stop video streaming
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <returns>The MediaResultCode</returns>
        public MediaResultCode MediaStreamStopVideo(int paneId)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // This stops the video stream only. An audio stream on the same pane continues
                // until MediaStreamStopAudio is called.
                ResultCode result =
                    this._axControl.MediaStreamStopVideo(paneId);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Stop audio streaming
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <returns>The MediaResultCode</returns>
        public MediaResultCode MediaStreamStopAudio(int paneId)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // This stops the audio stream only. Any video stream on the pane keeps running.
                ResultCode result =
                    this._axControl.MediaStreamStopAudio(paneId);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Move a PIP control to another PIP control.
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="controlId">Control Id to which pip control has to be docked</param>        
        /// <returns>The MediaResultCode</returns>
        public MediaResultCode MovePIP(int paneId, int controlId)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // Unlike the render and stop calls, which go to the ActiveX control, this goes
                // through the bound video control instance.
                ResultCode result = this._videoControlInstance.MovePIP(paneId, controlId);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Get the details of a running pane
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="includeEmpty">true - return all types of panes, false - return just running sessions</param>
        /// <param name="result">result, success or the error that occured</param>
        /// <returns>IVideoPaneDetails object on success, else null</returns>
        public IVideoPaneDetails GetPaneDetails(int paneId, bool includeEmpty, out MediaResultCode result)
        {
            // There is no IsValidControl guard here. A missing instance surfaces as an exception
            // result with a null return.
            try
            {
                // panes stays null unless the native call fills it in. On a failure code the
                // caller can therefore receive null together with a non-OK result.
                IVideoPaneDetails panes = null;
                result = GetMediaResultCode(this._videoControlInstance.GetPaneDetails(paneId, includeEmpty, out panes));
                return panes;
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                result = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
                // On an exception the result code is set before returning null, so the out
                // parameter is always assigned.
                return null;
            }
        }

        /// <summary>
        /// IMediaManager, Sets the tooltips for the tool bar buttons
        /// </summary>
        /// <returns>result, success or the error that occured</returns>
        public MediaResultCode SetToolTipsStrings(Array toolTipsStrings)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // The leading 0 is passed to the native SetToolTipStrings exactly as given. The
                // array contents go through without any check.
                ResultCode result = this._videoControlInstance.SetToolTipStrings(0, toolTipsStrings);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// IMediaManager, Raise signal/event OverlayControlClickRequestEvent
        /// </summary>
        /// <param name="args">arguments containing pane id an Enum value containing arguments for different overlay controls.
        /// refer overlayControlClickRequestEvent and IMediaManager defined in Interop.CalraNia.Sdk.dll
        /// </param>
        public void RaiseOverlayControlClickRequestEvent(OverlayControlClickRequestEventArgs args)
        {
            // if no listeners were attached, will be null
            if (this.OverlayControlClickRequestHandler != null)
            {
                // Call the notification event
                this.OverlayControlClickRequestHandler(this, args);
            }
        }

        #region TEST APIs
        
        /// <summary>
        /// IMediaManager, start a play back session on a pane in live mode. If playback is active on the pane, it will be stopped first.
        /// After stopping the pane, it opens a live mode playback session on the pane.
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <returns>result, success or the error that occurred</returns>
        public MediaResultCode StartSession(int paneId)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // The native side stops any active playback on the pane before it opens the live
                // session, as the summary describes.
                ResultCode result = this._videoControlInstance.StartSession(paneId);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// IMediaManager, stop the playback session or live mode session on a pane.
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <returns>result, success or the error that occurred</returns>
        public MediaResultCode StopSession(int paneId)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                ResultCode result = this._videoControlInstance.StopSession(paneId);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// ConfigurationMenu will show/hide the configuration menu window.
        /// </summary>        
        /// <param name="paneId">
        /// Pane Id with unique numeric value.
        /// value .
        /// Panes are created, starting with 0, in left to right then top to bottom order.
        /// Positon 0 is upper left the pane..
        /// </param>
        /// <returns>result, success or the error that occurred</returns>
        public MediaResultCode ConfigurationMenu(int paneId)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                ResultCode result = this._videoControlInstance.ConfigurationMenu(paneId);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// flip will flip the video(Stream processer API)
        /// </summary>
        /// <param name="paneId">
        /// Pane Id with unique numeric value.
        /// Panes are created, starting with 0, in left to right then top to bottom order. Position 0 is upper left the pane.
        /// </param>
        /// <returns>result, success or the error that occurred</returns>
        public MediaResultCode Flip(int paneId)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                ResultCode result = this._videoControlInstance.Flip(paneId);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Focus out performs a specific command in IStreamingPlayback interface based on start flag.
        /// signal/event FocusCommandEvent is raised based on result status
        /// </summary>
        /// <param name="paneId">
        /// Pane Id with unique numeric value.
        /// Panes are created, starting with 0, in left to right then top to bottom order. Position 0 is upper left the pane.
        /// </param>
        /// <param name="start">click on start arrow if true else stop command</param>
        /// <returns>result, success or the error that occurred</returns>
        public MediaResultCode FocusOut(int paneId, bool start)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // With start true the motion begins. A later call with start false is needed to
                // stop it.
                ResultCode result = this._videoControlInstance.FocusOut(paneId, start);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Focus in performs a specific command in IStreamingPlayback interface based on start flag.
        /// signal/event FocusCommandEvent is raised based on result status
        /// </summary>
        /// <param name="paneId">Pane Id
        /// Pane Id with unique numeric value.
        /// Panes are created, starting with 0, in left to right then top to bottom order. Position 0 is upper left the pane.
        /// </param>
        /// <param name="start">click on start arrow if true else stop command</param>
        /// <returns>result, success or the error that occurred</returns>
        public MediaResultCode FocusIn(int paneId, bool start)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                ResultCode result = this._videoControlInstance.FocusIn(paneId, start);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        ////IRIS APIs
        /// <summary>
        /// The algorithm will determine when intervention is needed
        /// </summary>
        /// <param name="paneId">
        /// Pane Id with unique numeric value.
        /// Panes are created, starting with 0, in left to right then top to bottom order. Position 0 is upper left the pane.
        /// </param>
        /// <returns>result, success or the error that occurred, fails if there is no iris control or the algorithm determines none is necessary at this time</returns>
        public MediaResultCode IrisAuto(int paneId)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // A failure result can also mean the algorithm decided no change is needed, so it
                // is not necessarily an error.
                ResultCode result = this._videoControlInstance.IrisAuto(paneId);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Iris in performs a specific command in IStreamingPlayback interface based on start flag.
        /// signal/event Iris Command Event is raised based on result status
        /// </summary>
        /// <param name="paneId">
        /// Pane Id with unique numeric value.
        /// Panes are created, starting with 0, in left to right then top to bottom order. Position 0 is upper left the pane.
        /// </param>
        /// <param name="start">click on start iris if true else stop iris command</param>
        /// <returns>result, success or the error that occurred, fails if there is no iris control or the algorithm determines none is
        /// necessary at this time. Result is a snap shot of the iris status at a particular time and in the case of a camera that is moving,
        /// the start of the focus motion at the time the action was taken</returns>
        public MediaResultCode IrisIn(int paneId, bool start)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // Like focus, the iris motion continues until a matching call with start false.
                ResultCode result = this._videoControlInstance.IrisIn(paneId, start);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Iris out performs a specific command in IStreamingPlayback interface based on start flag.
        /// signal/event Iris Command Event is raised based on result status
        /// </summary>
        /// <param name="paneId">
        /// Pane Id with unique numeric value.
        /// Panes are created, starting with 0, in left to right then top to bottom order. Position 0 is upper left the pane.
        /// </param>
        /// <param name="start">click on start iris if true else stop iris command</param>
        /// <returns>result, success or the error that occurred, fails if there is no iris control or the algorithm determines none is 
        /// necessary at this time. Result is a snap shot of the iris status at a particular time and 
        /// in the case of a camera that is moving, the start of the focus motion at the time the action was taken</returns>
        public MediaResultCode IrisOut(int paneId, bool start)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                ResultCode result = this._videoControlInstance.IrisOut(paneId, start);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }
        
        /////PAN APIs
        /// <summary>
        /// PanLeft API for processing IPtz interface.
        /// signal/event PtzCommandReady is raised based on result status
        /// </summary>
        /// <param name="paneId">
        /// Pane Id with unique numeric value.
        /// Panes are created, starting with 0, in left to right then top to bottom order. Position 0 is upper left the pane.
        /// </param>
        /// <param name="speed">-1 for default speed</param>
        /// <returns>result, success or the error that occurred, fails if there is no PTZ control or if PTZ is not possible for any other reason</returns>
        public MediaResultCode PanLeft(int paneId, int speed)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // A speed of -1 selects the default speed. Other values are passed to the native
                // control unchanged.
                ResultCode result = this._videoControlInstance.PanLeft(paneId, speed);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// PanRight API for processing IPtz interface.
        /// signal/event PtzCommandReady is raised based on result status
        /// </summary>
        /// <param name="paneId">
        /// Pane Id with unique numeric value.
        /// Panes are created, starting with 0, in left to right then top to bottom order. Position 0 is upper left the pane.
        /// </param>
        /// <param name="speed">-1 for default speed</param>
        /// <returns>result, success or the error that occurred, fails if there is no PTZ control or if PTZ is not possible for any other reason</returns>
        public MediaResultCode PanRight(int paneId, int speed)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                ResultCode result = this._videoControlInstance.PanRight(paneId, speed);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// TiltUp API for processing IPtz interface.
        /// signal/event PtzCommandReady is raised based on result status
        /// </summary>
        /// <param name="paneId">
        /// Pane Id with unique numeric value.
        /// Panes are created, starting with 0, in left to right then top to bottom order. Position 0 is upper left the pane.
        /// </param>
        /// <param name="speed">-1 for default speed</param>
        /// <returns>result, success or the error that occurred, fails if there is no PTZ control or if PTZ is not possible for any other reason</returns>
        public MediaResultCode TiltUp(int paneId, int speed)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                ResultCode result = this._videoControlInstance.TiltUp(paneId, speed);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }
        #endregion // TEST APIS

        /// <summary>
        /// Sets the number of pending connections
        /// </summary>
        /// <param name="connectionCount">Number of Pending connections</param>
        /// <returns>Result Code</returns>
        public MediaResultCode NotifyPendingConnections(int connectionCount)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            // The only call here without a try/catch, so native exceptions reach the caller. The
            // native return value is passed back directly with no GetMediaResultCode conversion.
            return this._videoControlInstance.NotifyPendingConnections(connectionCount);
        }
            
        /// <summary>
        /// Set Pane Permissions
        /// </summary>
        /// <param name="paneId">Pane Id</param>
        /// <param name="panePermissions">Pane Permissions</param>
        /// <returns>Result of set Pane Permissions</returns>
        public MediaResultCode SetPanePermissions(int paneId, PanePermissions panePermissions)
        {
            if (!this.IsValidControl())
            {
                return (MediaResultCode)(-1000);
            }

            MediaResultCode returnValue = (MediaResultCode)(-9999);
            try
            {
                // Permissions are applied through the ActiveX control, not the video control
                // instance, so they work even when SetPaneLayout has not yet bound the instance.
                ResultCode result = this._axControl.SetPanePermissions(paneId, panePermissions);
                returnValue = GetMediaResultCode(result);
            }
            catch (Exception exception)
            {
                SOLRINIXControlsLibTrace.WriteException(exception);
                returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(exception);
            }

            return returnValue;
        }
    }
}
