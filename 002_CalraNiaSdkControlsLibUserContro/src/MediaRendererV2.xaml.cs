/*
 * Part of a WPF user control that wraps an ActiveX video control: it turns the control's callbacks
 * into .NET events, and exposes media, audio, capture and overlay calls that return
 * MediaResultCode. Most callbacks first check for subscribers, then raise their event on a
 * thread-pool task. Streaming, selection and playback tasks carry _eventTokenSource.Token and are
 * recorded in _eventTasks under _taskListLock, where RemoveCompletedTask can later drop them. Two
 * callbacks raise their events synchronously inside a catch-all. Public methods either run inside
 * ShutdownGuardResult, or check IsValidControl and turn any exception into a result code through
 * ADSDKControlsLibTrace.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using CalraNia.Sdk.ControlsLib.Common;
using CalraNia.Sdk.ControlsLib.Interface;
using AxCalraNia.Sdk;
using ADResultCode = CalraNia.Sdk.ResultCode;
using ADMediaResultType = CalraNia.Sdk.MediaResultType;
using MediaResultCode = CalraNia.Sdk.ControlsLib.Common.MediaResultCode;
using NetMessage = CalraNia.Sdk.ControlsLib.Common.ADSDKControlsLibTrace;
using CalraNia.Sdk.ControlsLib.Common.ExternalCamera;

namespace CalraNia.Sdk.ControlsLib.UserControls
{
    public partial class MediaRendererV2 : UserControl,
                                           IMediaManager2,
                                           IPtz2,
                                           IStreaming,
                                           IInvestigator,
                                           IVideoSuspension,
                                           IBandwidthLimiter,
                                           IStillImageCapture,
                                           IOverlay,
                                           IPlayback2,
                                           IExternalInteraction,
                                           IWarp,
                                           IStreamingPlayback
    {
        #region ActiveX Event Handlers

        /// <summary>
        /// Forwards a streaming speed/pause update as StreamingStatus on a pool task that is
        /// tracked in _eventTasks; the result code argument is not passed on to subscribers.
        /// </summary>
        private void videoControl_StreamingStatus(int speed,
                                                  bool isPaused,
                                                  ADResultCode result)
        {

            Task stsTask;

            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(StreamingStatus)) return;

            // The stored task is the continuation, not the StartNew task. If the token is already
            // cancelled, the first task is cancelled, and NotOnCanceled cancels the continuation
            // instead of running RemoveCompletedTask on it.
            stsTask = Task.Factory.StartNew(() => OnStreamingStatus(new StreamingEventArgs(speed, isPaused)),
                        _eventTokenSource.Token)
                        .ContinueWith(RemoveCompletedTask,
                                      TaskContinuationOptions.NotOnCanceled);

            bool lockTaken = false; // this method will wait effectively forver for the lock to be taken
            // The ref overload sets lockTaken to true only once the monitor is actually held, so
            // the finally block releases only a lock that was acquired.
            Monitor.Enter(this._taskListLock, ref lockTaken);

            try
            {
                // Adding happens after StartNew, so the continuation may already have run
                // RemoveCompletedTask before this entry exists; the shared lock keeps the list
                // itself consistent between the two.
                _eventTasks.Add(stsTask);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this._taskListLock);
            }
        }

        /// <summary>
        /// Same tracked pattern as the streaming status handler, carrying only whether the current
        /// selection is valid.
        /// </summary>
        private void _videoControl_StreamingSelectionChange(bool isValidSelection,
                                                            ADResultCode result)
        {

            Task ssStask;

            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(StreamingSelectionChange)) return;

            // Uses the same cancellation token and NotOnCanceled continuation as the other tracked
            // handlers, so a cancelled token leaves a cancelled continuation in the list rather
            // than a removed one.
            ssStask = Task.Factory.StartNew(() => OnStreamingSelectionChange(
                                            new StreamingSelectionChangeEventArgs(isValidSelection)),
                        _eventTokenSource.Token)
                        .ContinueWith(RemoveCompletedTask,
                                      TaskContinuationOptions.NotOnCanceled);

            bool lockTaken = false; // this method will wait effectively forver for the lock to be taken
            Monitor.Enter(this._taskListLock, ref lockTaken);

            try
            {
                _eventTasks.Add(ssStask);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this._taskListLock);
            }
        }



        /// <summary>
        /// Raised on an untracked pool task without the cancellation token. The ActiveX result is
        /// cast straight to MediaResultCode by numeric value, unlike the public methods, which go
        /// through GetMediaResultCode.
        /// </summary>
        private void videoControl_CameraControlSession(Int32 paneId, ADResultCode result)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(PaneCameraConnectionStatus)) return;

            // NetMessage is the alias for ADSDKControlsLibTrace, so its TaskComplete continuation
            // runs on completion whether the subscriber returned or threw.
            Task.Factory.StartNew(() => OnPaneCameraConnectionStatus(new MediaManagerEventArgs(paneId, (MediaResultCode)result, "Camera Connection Status Notification")))
                .ContinueWith(NetMessage.TaskComplete);

        }

        /// <summary>
        /// Forwards the pane id and preset number as DomePresetRun on an untracked pool task.
        /// </summary>
        private void _videoControlInstance_DomePresetRun(Int32 paneId, Int32 preset)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(DomePresetRun)) return;

            Task.Factory.StartNew(() => OnDomePresetRun(new DomePresetRunEventArgs(paneId, preset)))
                .ContinueWith(NetMessage.TaskComplete);
        }

        /// <summary>
        /// Tracked like the streaming handlers. Start time, current and maximum offsets, speed and
        /// pause state are copied into PlaybackEventArgs, and the result code is dropped.
        /// </summary>
        private void _videoControl_PlaybackStatus(DateTime start,
                                                  int currentOffset,
                                                  int maxoffset,
                                                  int speed,
                                                  bool isPaused,
                                                  ADResultCode result)
        {
            Task psTask;
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(PlaybackStatus)) return;

            // The lambda captures the parameter values, so the pool thread sees the values from
            // this callback even if the control fires again before the task runs.
            psTask = Task.Factory.StartNew(() => OnPlaybackStatus(new PlaybackEventArgs(start,
                                                                   currentOffset,
                                                                   maxoffset,
                                                                   speed,
                                                                   isPaused)),
                _eventTokenSource.Token).ContinueWith(RemoveCompletedTask,
                                                      TaskContinuationOptions.NotOnCanceled);
            //lock the task list so we can safely perform blocking calls that cannot be
            //cancelled while removing a task (RemoveCompletedTask) won't cause excessive thread
            //synchronization. Also, if the cleanup on dispose method is unlocked and successful
            //then the task list is guaranteed to be empty. No other tasks can be added
            //during a dispose because the _eventTokenSource token is cancelled

            bool lockTaken = false; // this method will wait effectively forver for the lock to be taken
            Monitor.Enter(this._taskListLock, ref lockTaken);

            try
            {
                _eventTasks.Add(psTask);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this._taskListLock);
            }
        }

        /// <summary>
        /// The lambda captures the ActiveX event object e and reads wheelData, x and y on the pool
        /// thread, not at the moment of the callback.
        /// </summary>
        private void _axControl_MouseWheelMove(object sender, VideoControlEvents_MouseWheelMoveEvent e)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(MouseWheelMove)) return;

            //handle the event on a separate thread
            Task.Factory.StartNew(() => OnMouseWheelMove(new MouseWheelMoveEventArgs(e.wheelData, e.x, e.y)))
                .ContinueWith(NetMessage.TaskComplete);

        }

        /// <summary>
        /// Unlike the other pool-task handlers, this one runs inside ShutdownGuard, checks
        /// cancellation and checks IsValidControl before raising VideoControlSetFocus.
        /// </summary>
        private void _axControl_SetFocus(Object sender, EventArgs e)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(VideoControlSetFocus)) return;

            Task.Factory.StartNew(() =>
            {
                // CS0612 and CS0618 are the obsolete-member warnings, so something called in this
                // block carries an Obsolete attribute.
                ShutdownGuard(() =>
                {
#pragma warning disable 612, 618
                    // Once the token has been cancelled, this throws OperationCanceledException
                    // and the focus event is never raised.
                    _eventTokenSource.Token.ThrowIfCancellationRequested();
                    if (IsValidControl()) OnSetFocusEvent(new MediaManagerEventArgs());
#pragma warning restore 612, 618
                });
            })
                .ContinueWith(NetMessage.TaskComplete);
        }

        /// <summary>
        /// Raised synchronously on the thread that delivered the ActiveX callback, so subscribers
        /// run before the callback returns. Any exception from IsValidControl or a subscriber is
        /// traced and swallowed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No exceptions should leave an event handler")]
        private void _videoControlInstance_OnControlRightMouseClick(OverlayControlClickRequest request)
        {
            if (!StaticHelper.IsEventSubscribed(VideoControlOverlayRightClick))
            {
                return;
            }

            try
            {
                // When IsValidControl is false, the right-click request is dropped silently.
                if (IsValidControl()) OnOverlayRightClickEvent(new OverlayControlClickRequestEventArgs(request));
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
            }
        }


        /// <summary>
        /// Forwards control coordinates as MouseMoveUpdate on an untracked pool task; this can fire
        /// often, and each call starts a new task.
        /// </summary>
        private void videoControlInstance_MouseMove(Int32 lx, Int32 ly)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(MouseMoveUpdate)) return;

            //handle the event on a separate thread
            Task.Factory.StartNew(() => OnMouseMove(new MouseMoveEventArgs(lx, ly)))
                .ContinueWith(NetMessage.TaskComplete);
        }

        /// <summary>
        /// Wraps the PTZ action in event args and raises ExternalCameraControlAction on an
        /// untracked pool task.
        /// </summary>
        private void _videoControlInstance_ExternalCameraControlAction(VideoPtzControlAction action)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(ExternalCameraControlAction)) return;

            //handle the event on a separate thread
            Task.Factory.StartNew(() => OnExternalCameraControlAction(new ExternalCameraControlActionEventArgs(action)))
                .ContinueWith(NetMessage.TaskComplete);
        }

        /// <summary>
        /// Like the overlay right-click handler, this raises synchronously and swallows exceptions,
        /// so the begin request reaches subscribers before control returns to the ActiveX side.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No exceptions should leave an event handler")]
        private void _videoControlInstance_ExternalCameraPtzBeginRequest(VideoPtzBeginControlRequest request)
        {
            if (!StaticHelper.IsEventSubscribed(ExternalCameraPtzBeginRequest))
            {
                return;
            }

            try
            {
                if (IsValidControl()) OnExternalCameraPtzBeginRequestEvent(new ExternalCameraPtzBeginRequestEventArgs(request));
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
            }
        }

        /// <summary>
        /// The four virtual preset handlers share one shape: check for subscribers, then call the
        /// matching On method with the pane id and preset item on an untracked pool task.
        /// </summary>
        private void _videoControlInstance_AddVirtualPreset(Int32 paneId, VirtualPresetItem virtualPreset)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(AddVirtualPreset)) return;

            //handle the event on a separate thread
            Task.Factory.StartNew(() => OnAddVirtualPreset(paneId, virtualPreset))
                .ContinueWith(NetMessage.TaskComplete);
        }

        /// <summary>
        /// The subscription check uses RemoveVirtualPreset, but the method raised is
        /// OnRemovePreset.
        /// </summary>
        private void _videoControlInstance_RemoveVirtualPreset(Int32 paneId, VirtualPresetItem virtualPreset)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(RemoveVirtualPreset)) return;

            //handle the event on a separate thread
            Task.Factory.StartNew(() => OnRemovePreset(paneId, virtualPreset))
                .ContinueWith(NetMessage.TaskComplete);
        }

        /// <summary>
        /// The subscription check uses UpdateVirtualPreset, and the raise goes through
        /// OnUpdatePreset.
        /// </summary>
        private void _videoControlInstance_UpdateVirtualPreset(Int32 paneId, VirtualPresetItem virtualPreset)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(UpdateVirtualPreset)) return;

            //handle the event on a separate thread
            Task.Factory.StartNew(() => OnUpdatePreset(paneId, virtualPreset))
                .ContinueWith(NetMessage.TaskComplete);
        }

        private void _videoControlInstance_SetVirtualPreset(Int32 paneId, VirtualPresetItem virtualPreset)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(SetVirtualPreset)) return;

            //handle the event on a separate thread
            Task.Factory.StartNew(() => OnSetVirtualPreset(paneId, virtualPreset))
                .ContinueWith(NetMessage.TaskComplete);
        }

        /// <summary>
        /// The SDK result code and audio status are passed through unmapped, so subscribers receive
        /// the raw ResultCode, not a MediaResultCode.
        /// </summary>
        private void _videoControlInstance_PaneAudioStateChange(int paneId, ResultCode result, CalraNia.Sdk.AudioStatus status)
        {
            //if nobody is subscribed, bail out
            if (!StaticHelper.IsEventSubscribed(PaneAudioStateChanged)) return;

            ////handle the event on a separate thread

            Task.Factory.StartNew(() => OnPaneAudioStateChanged(paneId, result, status))
                .ContinueWith(NetMessage.TaskComplete);
        }
        #endregion
        
        #region Public methods

        #region IMediaManager2 Members

        /// <summary>
        /// PreviewLayoutChange is raised synchronously and outside the shutdown guard, so it fires
        /// even when the guarded body does not run. The guarded body itself returns
        /// OperationNotSupported mapped into a MediaResultCode.
        /// </summary>
        public virtual MediaResultCode SetPaneLayout(string paneLayout)
        {
            OnPreviewLayoutChange(new PreviewLayoutChangeEventArgs(paneLayout));

            return ShutdownGuardResult(() =>
            {
                return ADResultCode.OperationNotSupported.MapAdResultCode();
            });
            
        }

        /// <summary>
        /// The guarded body ignores both arguments and reports OperationNotSupported.
        /// </summary>
        public virtual MediaResultCode SetPanePermissions(int paneId, PanePermissions panePermissions)
        {
            return ShutdownGuardResult(() =>
            {
                return ADResultCode.OperationNotSupported.MapAdResultCode();
            });
        }

        /// <summary>
        /// The guarded body ignores the count and reports OperationNotSupported.
        /// </summary>
        public virtual MediaResultCode NotifyPendingConnections(int connectionCount)
        {
            return ShutdownGuardResult(() =>
            {
                return ADResultCode.OperationNotSupported.MapAdResultCode();
            });
        }

        /// <summary>
        /// Only paneId and mediaUri are passed on; the remaining five string parameters of the
        /// ActiveX call are filled with String.Empty.
        /// </summary>
        public virtual MediaResultCode MediaStreamRender(int paneId, string mediaUri)
        {
            return ShutdownGuardResult(() =>
            {
                return GetMediaResultCode
                    (_axControl.MediaStreamRender(paneId, mediaUri, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty));
            });
        }

        /// <summary>
        /// Issues the same guarded ActiveX call as the two-argument overload, with paneId, mediaUri
        /// and five empty strings.
        /// </summary>
        public virtual MediaResultCode MediaStreamRender(int paneId, string mediaUri, int adminPort)
        {
            return ShutdownGuardResult(() =>
            {
                return GetMediaResultCode(_axControl.MediaStreamRender(paneId, mediaUri, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty));
            });
        }

        /// <summary>
        /// The ActiveX result for the pane is mapped through GetMediaResultCode inside the shutdown
        /// guard.
        /// </summary>
        public virtual MediaResultCode MediaStreamStop(int paneId)
        {
            return ShutdownGuardResult(() =>
            {
                return GetMediaResultCode(_axControl.MediaStreamStop(paneId));
            });
        }

        /// <summary>
        /// Uses the gate-then-try pattern shared by the methods below, but calls
        /// _videoControlInstance rather than _axControl. An invalid control returns
        /// InvalidControlState without calling the control at all.
        /// </summary>
        public virtual MediaResultCode SetVideoControlMinimumSize(int minumumWidth, int minimumHeight)
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            // This initial value is always overwritten, either by the mapped result or by the
            // exception's result code.
            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;

            try
            {
                ADResultCode adRetVal = _videoControlInstance.SetVideoControlMinimumSize(minumumWidth, minimumHeight);
                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                // GetExceptionResultCode picks the result code from the caught exception, so
                // callers get a code rather than an exception.
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return (retVal);
        }


        #endregion IMediaManager2 Members

        #region IStillImageCapture
        /// <summary>
        /// config is explicitly cast to the ActiveX ILiveImageCaptureStreamConfig interface; an
        /// exception from the cast or the call is caught below and turned into a result code.
        /// </summary>
        public virtual MediaResultCode StartLiveStreamCapture(LiveImageCaptureStreamConfig config)
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;

            try
            {
                ADResultCode adRetVal = _axControl.StartLiveStreamCapture((ILiveImageCaptureStreamConfig)config);
                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return (retVal);
        }

        /// <summary>
        /// Stops the live capture on _axControl, with the same validity gate and exception mapping
        /// as the start call.
        /// </summary>
        public virtual MediaResultCode StopLiveStreamCapture()
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;

            try
            {
                ADResultCode adRetVal = _axControl.StopLiveStreamCapture();
                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return (retVal);
        }
        #endregion

        #region IPlayback2

        /// <summary>
        /// Reads the pane's playback position as strings from the ActiveX control and parses them
        /// into DateTime values.
        /// </summary>
        public virtual MediaResultCode GetCurrentDateTime(int paneId,
                                                            out DateTime dateTimeUTC,
                                                            out DateTime dateTimeLocal,
                                                            out String dateTimeZone)
        {
            // The out values are set before any check, so every return path, including the
            // shutdown and invalid-control paths, hands back MinValue or empty rather than leaving
            // them unassigned.
            dateTimeUTC = DateTime.MinValue;

            dateTimeLocal = DateTime.MinValue;

            dateTimeZone = String.Empty;

            // CanForestallShutdown must be paired with PermitShutdown. The finally block below
            // pairs them, and it also runs when the early return inside the try fires.
            if(CanForestallShutdown())
            {
                MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;

                try
                {
                    if (!IsValidControl()) return MediaResultCode.InvalidControlState;

                    String dTimeUTC = String.Empty;
                    String dTimeLocal = String.Empty;
                    String dTimeZone = String.Empty;

                    // The ActiveX control fills three strings: a UTC time, a local time and a zone
                    // name.
                    ADResultCode adRetVal = _axControl.GetCurrentDateTime(paneId, out dTimeUTC, out dTimeLocal, out dTimeZone);

                    retVal = GetMediaResultCode(adRetVal);

                    // Prevent odd results if the return code is not good.
                    if(MediaResultCode.Success == retVal)
                    {
                        // An empty or null string leaves the matching out value at
                        // DateTime.MinValue even on success; non-empty strings are parsed by
                        // FormatMediaKitDateTime.
                        if (!String.IsNullOrEmpty(dTimeUTC)) dateTimeUTC = FormatMediaKitDateTime(dTimeUTC);

                        if (!String.IsNullOrEmpty(dTimeLocal)) dateTimeLocal = FormatMediaKitDateTime(dTimeLocal);

                        dateTimeZone = dTimeZone;
                    }
                }
                catch (Exception ex) //we do not want to cause an unhandled exception in the client
                {
                    ADSDKControlsLibTrace.WriteException(ex);
                    retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
                }
                finally
                {
                    PermitShutdown();
                }

                return (retVal);

            }

            // Reached only when CanForestallShutdown refused, so no control call is made and the
            // out values stay at their defaults.
            return MediaResultCode.InvalidControlState;
        }

        /// <summary>
        /// Returns Good as a constant and never queries the control.
        /// </summary>
        public PipelineAudioNotification AudioDeviceStatus
        {
            get
            {
                return PipelineAudioNotification.Good;
            }
        }

        /// <summary>
        /// Starts audio for one pane. The stop, pause, play and volume calls below take no pane id
        /// and go straight to _axControl.
        /// </summary>
        public virtual MediaResultCode AudioStreamStart(int paneId)
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;
            try
            {
                ADResultCode adRetVal = _axControl.AudioStreamStart(paneId);
                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return (retVal);
        }

        /// <summary>
        /// Same gate, call and mapping as AudioStreamStart, without a pane argument.
        /// </summary>
        public virtual MediaResultCode AudioStreamStop()
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;
            try
            {
                ADResultCode adRetVal = _axControl.AudioStreamStop();
                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return (retVal);
        }

        /// <summary>
        /// Pauses audio via _axControl; exceptions become result codes.
        /// </summary>
        public virtual MediaResultCode AudioStreamPause()
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;
            try
            {
                ADResultCode adRetVal = _axControl.AudioStreamPause();
                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return (retVal);
        }

        /// <summary>
        /// Resumes audio via _axControl with the same error handling.
        /// </summary>
        public virtual MediaResultCode AudioStreamPlay()
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;
            try
            {
                ADResultCode adRetVal = _axControl.AudioStreamPlay();
                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return (retVal);
        }

        /// <summary>
        /// The volume value is passed to the control unchecked; any range limit is left to the
        /// ActiveX side.
        /// </summary>
        public virtual MediaResultCode AudioStreamVolume(int volume)
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;
            try
            {
                ADResultCode adRetVal = _axControl.AudioStreamVolume(volume);
                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return (retVal);
        }

        /// <summary>
        /// Sets a custom audio source URI for a pane; the result is mapped like the other audio
        /// calls.
        /// </summary>
        public virtual MediaResultCode SetPaneCustomAudio(int paneId, string mediaUri)
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;
            try
            {
                ADResultCode adRetVal = _axControl.SetPaneCustomAudio(paneId, mediaUri);
                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return (retVal);
        }
        #endregion IPlayback2

        #region IOverlay Members

        /// <summary>
        /// Font id, face name, height and weight go unchanged to _videoControlInstance.
        /// </summary>
        public virtual MediaResultCode SetOverlayFont(int fontId, string name, int height, int weight)
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;

            try
            {
                ADResultCode adRetVal = _videoControlInstance.SetOverlayFont(fontId, name, height, weight);

                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex) //we do not want to cause an unhandled exception in the client
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return retVal;
        }

        public virtual MediaResultCode SetOverlayProperties(OverlayOptions overlayOptions)
        {
            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;

            try
            {
                // The public OverlayOptions value is converted to the ActiveX OverlayOptionsType
                // by explicit cast before the call.
                ADResultCode adRetVal = _videoControlInstance.SetOverlayProperties((OverlayOptionsType)overlayOptions);

                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex) //we do not want to cause an unhandled exception in the client
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return retVal;
        }

        public virtual MediaResultCode GetOverlayProperties(out OverlayOptions overlayOptions)
        {
            // Set to None first, so the invalid-control path and an exception thrown before the
            // assignment below both return None.
            overlayOptions = OverlayOptions.None;

            if (!IsValidControl()) return MediaResultCode.InvalidControlState;

            MediaResultCode retVal = MediaResultCode.UnknownMediaKitExceptionThrown;

            try
            {
                OverlayOptionsType type = default(OverlayOptionsType);
                ADResultCode adRetVal = _videoControlInstance.GetOverlayProperties(out type);
                // The converted value is stored before the result code is mapped, so on a failure
                // code the out value holds whatever the control wrote; callers should check the
                // returned code first.
                overlayOptions = (OverlayOptions)type;

                retVal = GetMediaResultCode(adRetVal);
            }
            catch (Exception ex) //we do not want to cause an unhandled exception in the client
            {
                ADSDKControlsLibTrace.WriteException(ex);
                retVal = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return retVal;
        }
        #endregion IOverlay Members

        #endregion




    }
}
