/*
 * Forwards pan-tilt-zoom, preset, pattern, streaming, bandwidth, analytic overlay and playback
 * commands from this user control to the underlying video control object, and translates what
 * comes back. Every public method follows one sequence: it returns Uninitialized when
 * IsValidControl fails, otherwise makes a single call on _videoControlInstance (or, for the
 * bandwidth limit, on _axControl) and converts the returned CalraNia.Sdk.ResultCode through
 * GetMediaResultCode. Any exception from that call is written to the trace by
 * ADSDKControlsLibTrace and turned into a code by GetExceptionResultCode, so callers get result
 * codes instead of exceptions. The two start-from methods also reject the extreme DateTime values
 * and turn the time into a fixed digit string before calling the control. No method here keeps
 * state between calls, so any required order of calls is enforced only by the underlying control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.VisualStyles;
using CalraNia.Sdk.ControlsLib.Common;

namespace CalraNia.Sdk.ControlsLib.UserControls
{
    using System.Runtime.CompilerServices;
    using System;
    using System.Windows.Markup;
    using CalraNia.Sdk.ControlsLib.Interface;
    using System.Timers;
    using CalraNia.Sdk;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CalraNia.Sdk.ControlsLib.Common.Exceptions;
    
    /// <summary>
    /// Interaction logic for MediaRendererV2.xaml
    /// </summary>
    public partial class MediaRendererV2 : System.Windows.Controls.UserControl, IMediaManager2, IMediaManager, IPtz2, IPtz, IStreaming, IInvestigator, IVideoSuspension, IBandwidthLimiter, IStillImageCapture, IOverlay, IPlayback2, IPlayback, IExternalInteraction, IWarp, IStreamingPlayback
    {
        
        #region Public Methods
        #region PTZ Methods
        

        #region Tilt Up
        /// <summary>
        /// Commands a pane to tilt up.
        /// </summary>
        /// <param name="paneId">Pane</param>
        /// <param name="speed">Speed of tilt up</param>
        /// <returns>MediaResultCode.OK if the pane is tilted up; Otherwise, an error code.</returns>
        public MediaResultCode TiltUp(int paneId, int speed)
        {
            // IsValidControl is checked before _videoControlInstance is touched, so no command
            // reaches the underlying control before it is ready, and the distinct Uninitialized
            // code lets a caller tell this case apart from a failed command.
            if (!IsValidControl()) return MediaResultCode.Uninitialized;
            MediaResultCode mediaResultCode = MediaResultCode.ExError;
            try
            {
                // Pane id and speed are passed through unchanged; this layer does no range check
                // on speed, so any limit is applied by the underlying control and comes back only
                // through its result code.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.TiltUp(paneId, speed);
                // GetMediaResultCode maps the SDK result into the MediaResultCode values that the
                // PTZ interfaces expose to callers.
                mediaResultCode = MediaRendererV2.GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                // The exception is logged before it is mapped, because the returned code alone
                // cannot carry the details that the trace keeps.
                ADSDKControlsLibTrace.WriteException(ex);
                // The code is chosen from the exception itself, so the failure reaches the caller
                // as a return value rather than escaping from a control method.
                mediaResultCode = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }
            // The caller gets either the mapped SDK result or the exception-derived code.
            return mediaResultCode;
        }
        #endregion

        #region Tilt Up Left
        /// <summary>
        /// Commands a pane to tilt up left.
        /// </summary>
        /// <param name="paneId">Pane</param>
        /// <param name="speed">Speed of tilt up left</param>
        /// <returns>MediaResultCode.OK if the pane is tilted up left; Otherwise, an error code.</returns>
        public MediaResultCode TiltUpLeft(int paneId, int speed)
        {
            // Same guard, call and mapping as TiltUp; only the underlying method that is invoked
            // differs.
            if (!IsValidControl()) return MediaResultCode.Uninitialized;
            MediaResultCode mediaResultCode = MediaResultCode.ExError;
            try
            {
                // The diagonal movement is one call on the underlying control, not a tilt combined
                // with a pan in this method.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.TiltUpLeft(paneId, speed);
                mediaResultCode = MediaRendererV2.GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                mediaResultCode = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }
            return mediaResultCode;
        }
        #endregion

        #region Tilt Up Right
        /// <summary>
        /// Commands a pane to tilt up right.
        /// </summary>
        /// <param name="paneId">Pane</param>
        /// <param name="speed">Speed of tilt up right</param>
        /// <returns>MediaResultCode.OK if the pane is tilted up right; Otherwise, an error code.</returns>
        public MediaResultCode TiltUpRight(int paneId, int speed)
        {
            // Mirrors TiltUpLeft for the other diagonal; the speed value is forwarded as given.
            if (!IsValidControl()) return MediaResultCode.Uninitialized;
            MediaResultCode mediaResultCode = MediaResultCode.ExError;
            try
            {
                // A failing result from this call is not retried here; it is only mapped and
                // returned.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.TiltUpRight(paneId, speed);
                mediaResultCode = MediaRendererV2.GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                mediaResultCode = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }
            return mediaResultCode;
        }
        #endregion

        #region Tilt Down
        /// <summary>
        /// Commands a pane to tilt down.
        /// </summary>
        /// <param name="paneId">Pane</param>
        /// <param name="speed">Speed of tilt down</param>
        /// <returns>MediaResultCode.OK if the pane is tilted down; Otherwise, an error code.</returns>
        public MediaResultCode TiltDown(int paneId, int speed)
        {
            // The downward moves have the same shape as the upward ones, so a change to the error
            // handling in one PTZ method should be made in all of them, or they will report
            // failures differently.
            if (!IsValidControl()) return MediaResultCode.Uninitialized;
            MediaResultCode mediaResultCode = MediaResultCode.ExError;
            try
            {
                // Tilt down uses the same pane and speed parameters as tilt up; the direction lies
                // only in which underlying method is called.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.TiltDown(paneId, speed);
                mediaResultCode = MediaRendererV2.GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                mediaResultCode = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }
            return mediaResultCode;
        }
        #endregion

        #region Tilt Down Left
        /// <summary>
        /// Commands a pane to tilt down left.
        /// </summary>
        /// <param name="paneId">Pane</param>
        /// <param name="speed">Speed of tilt down left</param>
        /// <returns>MediaResultCode.OK if the pane is tilted down left; Otherwise, an error code.</returns>
        public MediaResultCode TiltDownLeft(int paneId, int speed)
        {
            // Same pattern as TiltDown, calling the down-left method of the underlying control.
            if (!IsValidControl()) return MediaResultCode.Uninitialized;
            MediaResultCode mediaResultCode = MediaResultCode.ExError;
            try
            {
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.TiltDownLeft(paneId, speed);
                mediaResultCode = MediaRendererV2.GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                mediaResultCode = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }
            return mediaResultCode;
        }
        #endregion

        #region Tilt Down Right
        /// <summary>
        /// Commands a pane to tilt down right.
        /// </summary>
        /// <param name="paneId">Pane</param>
        /// <param name="speed">Speed of tilt down right</param>
        /// <returns>MediaResultCode.OK if the pane is tilted down right; Otherwise, an error code.</returns>
        public MediaResultCode TiltDownRight(int paneId, int speed)
        {
            // Same pattern as TiltDown, calling the down-right method of the underlying control.
            if (!IsValidControl()) return MediaResultCode.Uninitialized;
            MediaResultCode mediaResultCode = MediaResultCode.ExError;
            try
            {
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.TiltDownRight(paneId, speed);
                mediaResultCode = MediaRendererV2.GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                mediaResultCode = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }
            // As in every method here, ExError is the starting value, and the try or catch branch
            // replaces it before this return.
            return mediaResultCode;
        }
        #endregion
        #region Zoom In
        /// <summary>
        /// Commands a pane to zoom in.
        /// </summary>
        /// <param name="paneId">Pane</param>
        /// <param name="start">True to start zooming in; false to stop</param>
        /// <returns>MediaResultCode.OK if the pane zooms in; Otherwise, an error code.</returns>
        public MediaResultCode ZoomIn(int paneId, bool start)
        {
            // Zoom takes a start flag instead of a speed: a caller begins zooming with true and
            // must call again with false to stop, and this method keeps no record of whether
            // zooming is active.
            if (!IsValidControl()) return MediaResultCode.Uninitialized;
            MediaResultCode mediaResultCode = MediaResultCode.ExError;
            try
            {
                // The flag is passed straight through, so a stop call with false is forwarded even
                // if no zoom was started.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.ZoomIn(paneId, start);
                mediaResultCode = MediaRendererV2.GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                mediaResultCode = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }
            return mediaResultCode;
        }
        #endregion
        #region Zoom Out
        /// <summary>
        /// Commands a pane to zoom out.
        /// </summary>
        /// <param name="paneId">Pane</param>
        /// <param name="start">True to start zooming out; false to stop</param>
        /// <returns>MediaResultCode.OK if the pane zooms out; Otherwise, an error code.</returns>
        public MediaResultCode ZoomOut(int paneId, bool start)
        {
            // No state here links ZoomIn and ZoomOut; how the two interact on one pane is left to
            // the underlying control.
            if (!IsValidControl()) return MediaResultCode.Uninitialized;
            MediaResultCode mediaResultCode = MediaResultCode.ExError;
            try
            {
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.ZoomOut(paneId, start);
                mediaResultCode = MediaRendererV2.GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                mediaResultCode = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }
            return mediaResultCode;
        }
        #endregion

        #region Add Preset
        /// <summary>
        /// Adds the preset.
        /// </summary>
        /// <param name="paneId">The pane id.</param>
        /// <returns></returns>
        public Common.MediaResultCode AddPreset(int paneId)
        {
            // AddPreset takes only the pane id, unlike SetPreset, ClearPreset and RunPreset, so no
            // preset id is chosen by this method.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // Only the success or failure code of adding the preset comes back from this
                // method, with no preset identifier returned to the caller.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.AddPreset(paneId);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion
        #region Clear Preset
        /// <summary>
        /// Clears the preset.
        /// </summary>
        /// <param name="paneId">The pane id.</param>
        /// <param name="presetId">The preset id.</param>
        /// <returns></returns>
        public Common.MediaResultCode ClearPreset(int paneId, int presetId)
        {
            // Same guard as the other preset methods; a control that is not ready returns
            // Uninitialized before the preset id is used.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // The preset id is forwarded without validation here; an unknown or out-of-range
                // id is reported only through the mapped result code.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.ClearPreset(paneId, presetId);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion
        #region Run Preset
        /// <summary>
        /// Runs the preset.
        /// </summary>
        /// <param name="paneId">The pane id.</param>
        /// <param name="presetId">The preset id.</param>
        /// <returns></returns>
        public Common.MediaResultCode RunPreset(int paneId, int presetId)
        {
            // RunPreset receives the same pane and preset id pair that SetPreset and ClearPreset
            // pass to the underlying control.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // Recalling the preset is a single forwarded call; whether the camera has finished
                // moving is not waited for here.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.RunPreset(paneId, presetId);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion
        #region Set Preset
        /// <summary>
        /// Sets the preset.
        /// </summary>
        /// <param name="paneId">The pane id.</param>
        /// <param name="presetId">The preset id.</param>
        /// <returns></returns>
        public Common.MediaResultCode SetPreset(int paneId, int presetId)
        {
            // SetPreset takes the preset id from the caller, unlike AddPreset, which takes only
            // the pane.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // Both ids go to the underlying control unchanged; duplicate or existing ids are
                // handled, if at all, by that control.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.SetPreset(paneId, presetId);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion

        #region Cancel Pattern Recording
        /// <summary>
        /// Pattern definition spans separate calls: BeginDefinePattern starts it and
        /// EndDefinePattern or CancelDefinePattern finishes it. This class does not track which
        /// pattern is being defined, so the order of these calls is enforced only by the underlying
        /// control.
        /// </summary>
        public Common.MediaResultCode CancelDefinePattern(int paneId, int patternId)
        {
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // The pane and pattern ids are the same pair passed to BeginDefinePattern and
                // EndDefinePattern.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.CancelDefinePattern(paneId, patternId);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion

        #region Record Pattern
        /// <summary>
        /// Starts defining the pattern for the given pane and pattern id; each later end or cancel
        /// call is forwarded separately with its own ids.
        /// </summary>
        public Common.MediaResultCode BeginDefinePattern(int paneId, int patternId)
        {
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // A failure to begin is only returned as a code, so a caller that ignores it may
                // go on to send an end or cancel call for a pattern that was never started.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.BeginDefinePattern(paneId, patternId);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion

        #region Stop Recording       
        /// <summary>
        /// Closes the definition begun by BeginDefinePattern by forwarding the same kind of pane
        /// and pattern id pair.
        /// </summary>
        public Common.MediaResultCode EndDefinePattern(int paneId, int patternId)
        {
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // The result of ending the definition is mapped like any other; this method does
                // not itself compare the ids with those given to BeginDefinePattern.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.EndDefinePattern(paneId, patternId);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion

        #region Run Pattern
		/// <summary>
		/// The repeat flag comes before the pattern index, matching the argument order of the
		/// underlying RunPattern call.
		/// </summary>
		public Common.MediaResultCode RunPattern(int paneId, bool repeat, int patternIndex)
		{
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // patternIndex is forwarded as is, with no check against the ids used when the
                // pattern was defined.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.RunPattern(paneId, repeat, patternIndex);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion

        #endregion

		#region IStreaming interface methods
        /// <summary>
        /// Streams the add pane.
        /// </summary>
        /// <param name="paneId">The pane id.</param>
        /// <returns></returns>
        public Common.MediaResultCode StreamingAddPane(int paneId)
        {
            // The streaming methods share the guard, mapping and exception path of the PTZ
            // methods. Only StreamingAddPane and StreamingRemovePane take a pane id; the execute,
            // frame-step and start methods carry no pane id at all.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // Adding a pane is forwarded as is; adding the same pane twice is handled, if at
                // all, by the underlying control.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.StreamingAddPane(paneId);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }

        /// <summary>
        /// Streams the remove pane.
        /// </summary>
        /// <param name="paneId">The pane id.</param>
        /// <returns></returns>
        public Common.MediaResultCode StreamingRemovePane(int paneId)
        {
            // Counterpart of StreamingAddPane; the pane id is not checked against earlier add
            // calls here.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // A pane that was never added reaches the underlying control unchanged, and its
                // answer is returned through the mapped code.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.StreamingRemovePane(paneId);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
		/// <summary>
        /// Execute the specified stream operation.
        /// </summary>
        /// <param name="action">Operation on the stream.</param>
        /// <returns></returns>
        public MediaResultCode StreamingExecute(Common.StreamingAction action)
        {
            // The StreamingAction value is the Common enum and is passed straight to the
            // underlying control, with no translation in this method.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // Only the code returned by the underlying control tells the caller whether the
                // action took effect.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.StreamingExecute(action);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
		/// <summary>
        /// Move the play unit one frame forward to play/step alternate frames.
        /// </summary>
        /// <param name="speed">speed of frame steping</param>
        /// <returns></returns>
        public Common.MediaResultCode StreamingFrameStep(int speed)
        {
            // The speed is forwarded without a check, so zero or negative values reach the
            // underlying control unchanged.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.StreamingFrameStep(speed);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
		/// <summary>
        /// Starting streaming live from the given start time.
        /// </summary>
        /// <param name="startTime">Start time in DateTime.</param>
        /// <returns></returns>
        public Common.MediaResultCode StreamingStartFrom(DateTime startTime)
        {
            // Validation order matters: an uninitialized control reports Uninitialized even when
            // the time argument is also invalid.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            // Only the two extreme DateTime values are rejected; any other time, including one in
            // the future, is passed on for the underlying control to judge.
            if (startTime == DateTime.MinValue || startTime == DateTime.MaxValue)
                return Common.MediaResultCode.InvalidArguments;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // Four-digit year, month, day, 24-hour hour, minute and second, then up to three
                // fraction digits with trailing zeros dropped: 250 ms ends the string in 25, and
                // zero ms gives a plain 14-digit string. The invariant culture keeps the digits
                // unaffected by regional settings. The DateTime Kind is not examined, so a UTC and
                // a local value with the same clock reading give the same string.
                string temp = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyyMMddHHmmssFFF}", startTime);
                // The underlying control receives the formatted string, not the DateTime, so any
                // change to the format string changes what it is sent.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.StreamingStartFrom(temp);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }

        /// <summary>
        /// Starting streaming from given date and time (paused if specified).
        /// </summary>
        /// <param name="startTime">Start time of date time value in DateTime</param>
        /// <param name="startPaused">true: initial state is paused, false: initial state is run</param>
        /// <returns>MediaResultCode.OK if successful else any error code</returns>
        /// <filterpriority>1</filterpriority>
        public Common.MediaResultCode StreamingStartFromEx(DateTime startTime, bool startPaused)
        {
            // Same checks and time string as StreamingStartFrom, plus the startPaused flag; the
            // two format strings must stay identical for both methods to send times in the same
            // form.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            if (startTime == DateTime.MinValue || startTime == DateTime.MaxValue)
                return Common.MediaResultCode.InvalidArguments;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // Same 14-to-17-digit time string as in StreamingStartFrom.
                string temp = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyyMMddHHmmssFFF}", startTime);
                // startPaused is forwarded unchanged, with true and false choosing the paused or
                // running initial state as the doc comment describes.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.StreamingStartFromEx(temp, startPaused);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }

        /// <summary>
        /// Set the bandwidth limit (in kbps).
        /// </summary>
        /// <param name="limit">Limit in kbps</param>
        /// <returns>MediaResultCode.OK if successful else any error code</returns>
        public Common.MediaResultCode SetBandwidthLimit(int limit)
        {
            // The guard is the same as elsewhere, even though the call that follows goes to a
            // different object.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // This is the only method in this file that calls _axControl instead of
                // _videoControlInstance; the kbps limit is forwarded as given, with zero and
                // negative values not checked here.
                CalraNia.Sdk.ResultCode resultCode = _axControl.SetBandwidthLimit(limit);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion

        #region IOverlay interface methods
        #region Show Analytic HitBox
        /// <summary>
        /// The two coordinate pairs and the color value are forwarded unchanged; this method does
        /// no ordering, clamping or unit conversion, so their coordinate space is whatever the
        /// underlying ShowAnalyticHitBox uses.
        /// </summary>
        public Common.MediaResultCode ShowAnalyticHitBox(int paneId, float x1, float y1, float x2, float y2, int color)
        {
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // The color is passed as a plain int, with no conversion to or from a WPF color
                // type in this layer.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.ShowAnalyticHitBox(paneId, x1, y1, x2, y2, color);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion

        #region Hide Analytic HitBox
        /// <summary>
        /// Hides the Analytic hit box.
        /// </summary>
        /// <param name="paneId">The pane id.</param>
        /// <returns></returns>
        public Common.MediaResultCode HideAnalyticHitBox(int paneId)
        {
            // Takes only a pane id, so it names no single box among several; what is hidden is
            // decided by the underlying control.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // Hiding is forwarded even if no hit box was shown for the pane, and the
                // underlying control's answer is returned through the mapped code.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.HideAnalyticHitBox(paneId);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion			
        #endregion

        #region IPlayback interface methods
        /// <summary>
        /// Sets the type of the playback sync.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public Common.MediaResultCode SetPlaybackSyncType(CalraNia.Sdk.PlaybackSyncType type)
        {
            // Same readiness guard as the other methods, applied before the sync type is
            // forwarded.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // The sync type is the CalraNia.Sdk enum itself and is handed to the control
                // without mapping.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.SetPlaybackSyncType(type);
                // The SDK result is mapped through the same GetMediaResultCode used by every
                // method in this file.
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            return result;
        }
        #endregion

        #region IPlayback2 interface methods

        /// <summary>
        /// Streams to media.
        /// </summary>
        /// <param name="paneId">The pane id.</param>
        /// <param name="streamId">The stream id.</param>
        /// <param name="clipLocation">The clip location.</param>
        /// <returns></returns>
        public Common.MediaResultCode MediaStreamPlayback(int paneId, int streamId, string clipLocation)
        {
            // clipLocation is forwarded without a null or empty check, so a missing location is
            // reported only through the mapped result code or a caught exception.
            if (!IsValidControl())
                return Common.MediaResultCode.Uninitialized;

            Common.MediaResultCode result = Common.MediaResultCode.ExError;

            try
            {
                // Pane id, stream id and clip location go to the underlying control in the same
                // order they are received.
                CalraNia.Sdk.ResultCode resultCode = _videoControlInstance.MediaStreamPlayback(paneId, streamId, clipLocation);
                result = GetMediaResultCode(resultCode);
            }
            catch (Exception ex)
            {
                ADSDKControlsLibTrace.WriteException(ex);
                result = ADSDKControlsLibTrace.GetExceptionResultCode(ex);
            }

            // As with every method in this file, the caller gets a MediaResultCode and no
            // exception escapes.
            return result;
        }

        #endregion

        #endregion
    }
}
