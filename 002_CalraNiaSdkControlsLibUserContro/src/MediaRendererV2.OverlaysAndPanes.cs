using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using CalraNia.Sdk.ControlsLib.Interface;
using CalraNia.Sdk.ControlsLib.Common;
using CalraNia.Sdk.ControlsLib.UserControls.SourceSelection;

namespace CalraNia.Sdk.ControlsLib.UserControls
{
    /// <summary>
    ///     Interaction logic for MediaRendererV2.xaml
    /// </summary>
    public partial class MediaRendererV2 : UserControl, IMediaManager2
    {
        #region Interface Implementation
        //Overlays Passed in
        /// <summary>
        ///     Overlay Date/ Time Text Type is Local or UTC
        /// </summary>
        /// <param name="overlayDateTimeType">Type of Overlay DataTime</param>
        /// <returns>Result code indicating success or class of error</returns>
        public virtual MediaResultCode GetOverlayDateTimeType(out OverlayDateTimeType overlayDateTimeType)
        {
            // Out values are set before the validity check so callers always get a defined value,
            // even when the method returns early with UnknownError.
            overlayDateTimeType = OverlayDateTimeType.Undetermined;

            // Every entry point checks IsValidControl first and returns UnknownError without
            // touching the player when the check fails; callers cannot tell this case apart from
            // other failures by the code alone.
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            // Unknown is returned only when neither the player call nor the exception handler
            // assigned a result.
            var ret = MediaResultCode.Unknown;
            try
            {
                // A local is passed as the out argument and copied afterwards, so the caller's out
                // parameter is set only once the player call returns.
                var localDateTimeType = OverlayDateTimeType.Undetermined;

                CalraNia.Sdk.ResultCode rc = _videoControlInstance.GetOverlayDateTimeType(out localDateTimeType);
                overlayDateTimeType = localDateTimeType;
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                // Exceptions from the player are logged and turned into a result code rather than
                // rethrown, so a caller of this control never sees an exception from it, only a
                // MediaResultCode.
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;
        }

        /// <summary>
        ///     Set Overlay Date/ Time Text Type to Local or UTC
        /// </summary>
        /// <param name="overlayDateTimeType">Type of Overlay DataTime to set local or UTC</param>
        /// <returns>Result code indicating success or class of error</returns>
        public virtual MediaResultCode SetOverlayDateTimeType(OverlayDateTimeType overlayDateTimeType)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;

            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetOverlayDateTimeType(overlayDateTimeType);

                ret = GetMediaResultCode(rc);
            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;
        }


        /// <summary>
        ///     Sets the dwell time of the picture-in-picture window
        /// </summary>
        /// <param name="dwellTime">continuous exploration time in seconds</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetPipDwellTime(int dwellTime)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;
            try
            {
                // The dwell time is passed to the player without any range check; zero or negative
                // values reach it unchanged.
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetPipDwellTime(dwellTime);
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;
        }

        /// <summary>
        ///     This feature opens a flyout window that enable users to drag/drop video displays of other
        ///     cameras to the view pane
        /// </summary>
        /// <param name="show">true to show pip window, false to hide pip window</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode ShowPIP(bool show)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }
            var ret = MediaResultCode.Unknown;

            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.ShowPIP(show);
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;
        }

        /// <summary>
        ///     Allows applications to set a mask image for a pane
        /// </summary>
        /// <param name="paneId">The video pane from which to apply the mask</param>
        /// <param name="bitMask">
        ///     A buffer of the image to mask layer. The buffer should be a bitmap representation (i.e. 3
        ///     constituent bytes RGB)
        /// </param>
        /// <param name="width">width of Bitmap in pixels</param>
        /// <param name="height">height of bitmap in pixels</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetBitMask(int paneId, ref byte[] bitMask, int width, int height)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;

            GCHandle pixelHandle = default(GCHandle);
            try
            {
                // The buffer is pinned so the garbage collector cannot move it while the player
                // reads from the raw address. The player receives only a pointer and the width and
                // height, so the buffer must hold at least width * height * 3 bytes for RGB, for
                // example 640 * 480 * 3 = 921600 bytes.
                pixelHandle = GCHandle.Alloc(bitMask, GCHandleType.Pinned);
                IntPtr PixelPtr = pixelHandle.AddrOfPinnedObject();
                CalraNia.Sdk.ResultCode rc;

                // The pointer is narrowed to a 32-bit value with ToInt32, so this call depends on
                // running as a 32-bit process; in a 64-bit process ToInt32 throws
                // OverflowException when the address does not fit, and that exception is caught
                // and turned into a result code below.
                rc = _videoControlInstance.SetBitMask(paneId, PixelPtr.ToInt32(), width, height);

                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }
            finally
            {
                // Free runs on every path, including when an exception is thrown first.
                if (pixelHandle.IsAllocated)
                {
                    pixelHandle.Free();
                }
            }

            return ret;
        }

        /// <summary>
        ///     Returns a bitmap copy of the last live frame from the requested pane, given the current dimensions of control host.
        /// </summary>
        /// <param name="paneId">The pane to grab the buffered frame rendered in that pane. Passthrough and soft-decoded digital frames allowed.</param>
        /// <param name="overlayOptions">Controls overlays/panels to be included in the frame</param>
        /// <param name="imageWidth">width of bitmap in pixels</param>
        /// <param name="imageHeight">height of bitmap in pixels</param>
        /// <param name="imageBuffer">buffer of image bitmap (RGB))</param>
        /// <returns>Result Code of operation indicating success or class of error</returns>
        public MediaResultCode GetRenderedFrame(int paneId, OverlayOptions overlayOptions, out int imageWidth, out int imageHeight, out byte[] imageBuffer)
        {
            imageWidth = 0;
            imageHeight = 0;
            imageBuffer = null;

            // The shutdown-forestall check wraps the whole grab, so the control is not torn down
            // while the frame is copied, and PermitShutdown in the finally block releases it on
            // every path, including the early UnknownError return inside the try. If the forestall
            // is refused, the method returns UnknownError without calling the player.
            if (CanForestallShutdown())
            {
                var ret = MediaResultCode.Unknown;

                try
                {
                    if (!IsValidControl())
                    {
                        return MediaResultCode.UnknownError;
                    }

                    // The player hands back an untyped Array, so it is copied element by element
                    // into a byte[] below; the unboxing in the foreach needs every element to be a
                    // byte.
                    Array byteBuffer;
                    CalraNia.Sdk.ResultCode rc = _videoControlInstance.GetRenderedFrame(paneId, overlayOptions, out imageWidth, out imageHeight, out byteBuffer);
                    // The buffer is filled only on Success with a non-null array; on any other
                    // result imageBuffer stays null, but the width and height the player wrote are
                    // still passed out.
                    if ((rc == CalraNia.Sdk.ResultCode.Success) && (null != byteBuffer))
                    {
                        int idx = 0;
                        var buff = new byte[byteBuffer.Length];

                        foreach (byte b in byteBuffer)
                        {
                            buff[idx++] = b;
                        }
                        imageBuffer = buff;
                    }
                    ret = GetMediaResultCode(rc);
                }
                catch (Exception ex)
                {
                    SOLRINIXControlsLibTrace.WriteException(ex);
                    ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
                }
                finally
                {
                    PermitShutdown();
                }

                return ret;
            }

            return MediaResultCode.UnknownError;
        }

        /// <summary>
        ///     Returns the duration a last live frame from each pane will be available via screen grabbing APIs
        /// </summary>
        /// <param name="frameExpiryDuration">Duration of availability in seconds</param>
        /// <returns> Result code indicating success or class of error</returns>
        public MediaResultCode GetLiveFrameDuration(out int frameExpiryDuration)
        {
            frameExpiryDuration = 0;

            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            //Initialize the invocation context variable
            var returnValue = MediaResultCode.Unknown;
            // Lambdas cannot capture out parameters, so the player's value goes into this local
            // first and is copied to frameExpiryDuration after the guard returns; if the guarded
            // action never runs, the caller gets 0.
            var FrameExpires = default(int);

            //Construct a void action to wrap and pass into the guard function. This action lambda
            //will eventually be called by ShutdownGuard while the guard is ensuring control readiness
            Action GetLiveFrameDurationImpl = (() =>
            {
                try
                {
                    //Derive short-lived lambdas that capture input and ref parameters. They'll be hoisted up into a
                    //synthetically generated closure class that hosts their implementation code and data
                    Func<CalraNia.Sdk.ResultCode> MethodCore = (() => _videoControlInstance.GetLiveFrameDuration(out FrameExpires));

                    //Execute implementation and sniff return value, performing validation as needed
                    CalraNia.Sdk.ResultCode controlResultCode = MethodCore();

                    //Yield the return value
                    returnValue = GetMediaResultCode(controlResultCode);
                }
                catch (Exception ex)
                {
                    SOLRINIXControlsLibTrace.WriteException(ex);
                    returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
                }
            });

            //Execute the action within the guard rails, to prevent the control from being destroyed during
            //execution, and yielding a "ghosting" effect
            ShutdownGuard(GetLiveFrameDurationImpl);
            // This copy must stay after ShutdownGuard; moving it earlier would always return the
            // default of 0.
            frameExpiryDuration = FrameExpires;
            return returnValue;
        }

        /// <summary>
        ///     Sets the duration a last live frame from each pane will be available via screen grabbing APIs.
        /// </summary>
        /// <param name="frameExpiryDuration">Duration of availability in seconds</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetLiveFrameDuration(int frameExpiryDuration)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            //Initialize the invocation context variable
            var returnValue = MediaResultCode.Unknown;

            //Construct a void action to wrap and pass into the guard function. This action lambda
            //will eventually be called by ShutdownGuard while the guard is ensuring control readiness
            Action SetLiveFrameDurationImpl = (() =>
            {
                try
                {
                    //Derive short-lived lambdas that capture input and ref parameters. They'll be hoisted up into a
                    //synthetically generated closure class that hosts their implementation code and data
                    Func<CalraNia.Sdk.ResultCode> MethodCore = (() => _videoControlInstance.SetLiveFrameDuration(frameExpiryDuration));

                    //Execute implementation and sniff return value, performing validation as needed
                    CalraNia.Sdk.ResultCode controlResultCode = MethodCore();

                    //Yield the return value
                    returnValue = GetMediaResultCode(controlResultCode);
                }
                catch (Exception ex)
                {
                    SOLRINIXControlsLibTrace.WriteException(ex);
                    returnValue = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
                }
            });

            //Execute the action within the guard rails, to prevent the control from being destroyed during
            //execution, and yielding a "ghosting" effect
            ShutdownGuard(SetLiveFrameDurationImpl);
            return returnValue;
        }

        /// <summary>
        ///     When in Surface/Public profile, we will use DirectX SharedHandle for display.
        /// </summary>
        /// <param name="sharedSurface">Handle to External Surface</param>
        /// <param name="width">Width of the surface in pixels</param>
        /// <param name="height">Height of the surface in pixels</param>
        /// <param name="adapterId">DirectX 9 DisplayAdapter Identifier</param>
        /// <param name="format">DirectX 9 render Format code</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode InitializeSharedSurface(IntPtr sharedSurface, int width, int height, int adapterId, int format)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;

            try
            {
                CalraNia.Sdk.ResultCode rc;
                // As with SetBitMask, the surface handle is narrowed to 32 bits, so a handle that
                // does not fit throws OverflowException, which is reported as a result code.
                rc = _videoControlInstance.InitializeSharedSurface(sharedSurface.ToInt32(), width, height, adapterId, format);
                ret = GetMediaResultCode(rc);
            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;
        }

        /// <summary>
        ///     Renders a video MediaStream result to a pane
        /// </summary>
        /// <param name="paneId">The pane where the video should render</param>
        /// <param name="videoUri">The video address or MediaStream</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode MediaStreamRenderVideo(int paneId, string videoUri)
        {
            //Construct a short-lived lambda that captures its input and output return by value. It'll get moved into
            //a system-generated class that hosts its implementation and data
            return ShutdownGuardResult(() =>
            {
                // The stream methods that use ShutdownGuardResult skip the IsValidControl check
                // that the other methods make, and rely only on the guard.
                CalraNia.Sdk.ResultCode rc;
                Func<CalraNia.Sdk.ResultCode> MethodCore = (() => _videoControlInstance.MediaStreamRenderVideo(paneId, videoUri));

                //Execute implementation and sniff return value, performing validation as needed
                if (Debugger.IsAttached == false)
                {
                    rc = MethodCore();
                }
                else
                {
                    // The watcher is a shared field that is started, stopped and reset around each
                    // call; two overlapping timed calls would mix their measurements. Reset must
                    // stay after the read so the next call starts from zero.
                    watcher.Start();
                    rc = MethodCore();
                    watcher.Stop();

                    TimeSpan elapsed = watcher.Elapsed;
                    // Elapsed.TotalMilliseconds gives the same value as the FromTicks round trip,
                    // for example 15000 ticks gives 1.5 ms.
                    Trace.TraceInformation("MediaStreamRenderVideo= " + TimeSpan.FromTicks(elapsed.Ticks).TotalMilliseconds +
                                           "ms");
                    watcher.Reset();
                }
                //Yield the return value
                return GetMediaResultCode(rc);
            }
            );
        }

        /// <summary>
        ///     Renders a audio MediaStream result to a pane
        /// </summary>
        /// <param name="paneId">The pane where the audio should render</param>
        /// <param name="audioUri">The audio address or MediaStream</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode MediaStreamRenderAudio(int paneId, string audioUri)
        {
            //Construct a short-lived lambda that captures its input and output return by value. It'll get moved into
            //a system-generated class that hosts its implementation and data
            return ShutdownGuardResult(() =>
            {
                CalraNia.Sdk.ResultCode rc;
                Func<CalraNia.Sdk.ResultCode> MethodCore = (() => _videoControlInstance.MediaStreamRenderAudio(paneId, audioUri));

                //Execute implementation and sniff return value, performing validation as needed
                if (Debugger.IsAttached == false)
                {
                    rc = MethodCore();
                }
                else
                {
                    watcher.Start();
                    rc = MethodCore();
                    watcher.Stop();

                    TimeSpan elapsed = watcher.Elapsed;
                    Trace.TraceInformation("MediaStreamRenderAudio= " + TimeSpan.FromTicks(elapsed.Ticks).TotalMilliseconds +
                                           "ms");
                    watcher.Reset();
                }
                //Yield the return value
                return GetMediaResultCode(rc);
            }
            );
        }

        /// <summary>
        ///     Stops any MediaStream responsible for rendering video in a pane
        /// </summary>
        /// <param name="paneId">The pane where the video should stop rendering</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode MediaStreamStopVideo(int paneId)
        {
            //Construct a short-lived lambda that captures its input and output return by value. It'll get moved into
            //a system-generated class that hosts its implementation and data
            return ShutdownGuardResult(() =>
            {
                CalraNia.Sdk.ResultCode rc;
                Func<CalraNia.Sdk.ResultCode> MethodCore = (() => _videoControlInstance.MediaStreamStopVideo(paneId));

                //Execute implementation and sniff return value, performing validation as needed
                if (Debugger.IsAttached == false)
                {
                    rc = MethodCore();
                }
                else
                {
                    watcher.Start();

                    rc = MethodCore();
                    watcher.Stop();

                    TimeSpan elapsed = watcher.Elapsed;
                    Trace.TraceInformation("MediaStreamStopVideo= " + TimeSpan.FromTicks(elapsed.Ticks).TotalMilliseconds + "ms");
                    watcher.Reset();
                }
                //Yield the return value
                return GetMediaResultCode(rc);
            }
            );
        }

        /// <summary>
        ///     Stops any MediaStream responsible for rendering audio in a pane
        /// </summary>
        /// <param name="paneId">The pane where the audio should stop rendering</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode MediaStreamStopAudio(int paneId)
        {
            //Construct a short-lived lambda that captures its input and output return by value. It'll get moved into
            //a system-generated class that hosts its implementation and data
            return ShutdownGuardResult(() =>
            {
                CalraNia.Sdk.ResultCode rc;
                Func<CalraNia.Sdk.ResultCode> MethodCore = (() => _videoControlInstance.MediaStreamStopAudio(paneId));

                //Execute implementation and sniff return value, performing validation as needed
                if (Debugger.IsAttached == false)
                {
                    rc = MethodCore();
                }
                else
                {
                    watcher.Start();
                    rc = MethodCore();
                    watcher.Stop();

                    TimeSpan elapsed = watcher.Elapsed;
                    Trace.TraceInformation("MediaStreamStopAudio= " + TimeSpan.FromTicks(elapsed.Ticks).TotalMilliseconds + "ms");
                    watcher.Reset();
                }
                //Yield the return value
                return GetMediaResultCode(rc);
            }
            );
        }

        /// <summary>
        ///     Changes the target control of the Pip for the pane
        /// </summary>
        /// <param name="paneId">Id of the pane</param>
        /// <param name="controlId">ID of the new camera</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode MovePIP(int paneId, int controlId)
        {
            //Construct a short-lived lambda that captures its input and output return by value. It'll get moved into
            //a system-generated class that hosts its implementation and data
            return ShutdownGuardResult(() =>
            {
                CalraNia.Sdk.ResultCode rc;
                Func<CalraNia.Sdk.ResultCode> MethodCore = (() => _videoControlInstance.MovePIP(paneId, controlId));

                //Execute implementation and sniff return value, performing validation as needed
                if (Debugger.IsAttached == false)
                {
                    rc = MethodCore();
                }
                else
                {
                    watcher.Start();
                    rc = MethodCore();
                    watcher.Stop();

                    TimeSpan elapsed = watcher.Elapsed;
                    // The trace label here is "MethodCore" rather than the method name, so MovePIP
                    // timings appear under that label in the trace.
                    Trace.TraceInformation("MethodCore= " + TimeSpan.FromTicks(elapsed.Ticks).TotalMilliseconds + "ms");
                    watcher.Reset();
                }
                //Yield the return value
                return GetMediaResultCode(rc);
            }
            );
        }

        /// <summary>
        ///     Add effect to text
        /// </summary>
        /// <param name="overlayTextEffectType">Text Effect Type to set to</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetOverlayTextEffectType(OverlayTextEffectType overlayTextEffectType)
        {
            // This method returns Unknown without calling the player, whatever effect type is
            // passed.
            return MediaResultCode.Unknown;
        }

        /// <summary>
        ///     Set overlay color for camera name and recorder name
        /// </summary>
        /// <param name="color">Color value to set</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetOverlayCameraRecorderColor(int color)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;

            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetOverlayCameraRecorderColor(color);

                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;

        }

        /// <summary>
        ///     Set overlay color for date/time
        /// </summary>
        /// <param name="color">Color value to set</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetOverlayDateTimeColor(int color)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;

            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetOverlayDateTimeColor(color);

                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;
        }

        /// <summary>
        ///     Set overlay color for border
        /// </summary>
        /// <param name="color">Color value to set</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetOverlayBorderColor(int color)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;

            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetOverlayBorderColor(color);

                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;

        }

        /// <summary>
        ///     Set overlay Camera/Recorder Name Type
        /// </summary>
        /// <param name="overlayCameraNameType">Type of Camera Name to set</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetOverlayCameraNameType(OverlayCameraNameType overlayCameraNameType)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;

            try
            {
                //sdk call
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetOverlayCameraNameType(overlayCameraNameType);

                //translate
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;

        }
        /// <summary>
        ///     Set Pane Overlay Options
        /// </summary>
        /// <param name="paneId">Id of the pane</param>
        /// <param name="overlayOptions">OverlayOptions to Set</param>
        /// <returns>Result code indicating success or class of error</returns>
        public virtual MediaResultCode SetPaneOverlayProperties(int paneId, OverlayOptions overlayOptions)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;
            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetPaneOverlayProperties(paneId, overlayOptions);
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;

        }
        /// <summary>
        ///     Get Pane Overlay Options
        /// </summary>
        /// <param name="paneId">Id of the pane</param>
        /// <param name="overlayOptions">Options for the overlay properties</param>
        /// <returns>Result code indicating success or class of error</returns>
        public virtual MediaResultCode GetPaneOverlayProperties(int paneId, out OverlayOptions overlayOptions)
        {
            // None is the fallback when the control is invalid or the player call throws.
            overlayOptions = OverlayOptions.None;
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;
            try
            {
                // The player fills an OverlayOptionsType, which is then assigned to the
                // OverlayOptions out parameter; this compiles only because a conversion between
                // the two types exists.
                var localoverlayOptions = new OverlayOptionsType();
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.GetPaneOverlayProperties(paneId, out localoverlayOptions);
                ret = GetMediaResultCode(rc);
                // The options are copied even when the result code is not Success, so a caller
                // should check the result before using them.
                overlayOptions = localoverlayOptions;
            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;
        }

        /// <summary>
        ///     Get pane ID from point
        /// </summary>
        /// <param name="point">point to get the pane id of</param>
        /// <param name="paneId"> the Id of the pane</param>
        /// <returns>Result code indicating success or class of error</returns>
        public virtual MediaResultCode GetPaneIdFromPoint(Point point, out int paneId)
        {
            // -1 is the value left in paneId when the control is invalid or the lookup throws
            // before the player sets it.
            paneId = -1;

            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;

            try
            {
                // The WPF point is translated into the hosted window's coordinates and then
                // truncated to whole pixels, for example 10.7 becomes 10. This call goes to
                // _axControl, which already returns a MediaResultCode, so no translation is done
                // here.
                var hostPoint = TranslatePoint(point, _hwndHost);
                ret = _axControl.GetPaneIdFromPoint((int)hostPoint.X, (int)hostPoint.Y, out paneId);
            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;

        }

        /// <summary>
        ///     Set Pane Monitor ID
        /// </summary>
        /// <param name="paneId">Id of the Pane</param>
        /// <param name="monitorId">Id of the monitor</param>
        /// <returns>Result code indicating success or class of error</returns>
        public virtual MediaResultCode SetPaneMonitorId(int paneId, int monitorId)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;
            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetPaneMonitorId(paneId, monitorId);
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;

        }

        /// <summary>
        ///     Set Pane Alarm Event
        /// </summary>
        /// <param name="paneId">Id of the Pane</param>
        /// <param name="alarmType">type of alarm for the pane</param>
        /// <returns>Result code indicating success or class of error</returns>
        public virtual MediaResultCode SetPaneAlarmEvent(int paneId, AlarmType alarmType)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;
            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetPaneAlarmEvent(paneId, alarmType);
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;

        }

        /// <summary>
        ///     Set Pane Custom Camera Name
        /// </summary>
        /// <param name="paneId">Id of the pane</param>
        /// <param name="name">custom Camera name to set</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetPaneCustomCameraName(int paneId, string name)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;
            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetPaneCustomCameraName(paneId, name);
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;


        }

        /// <summary>
        ///     Set Custom Recorder Name
        /// </summary>
        /// <param name="paneId">Id of the pane</param>
        /// <param name="name">custom name to set</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetPaneCustomRecorderName(int paneId, string name)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;
            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetPaneCustomRecorderName(paneId, name);
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;


        }

        /// <summary>
        /// Gets the unit and camera name of a pane, given an ID. Does not respect custom camera names
        /// </summary>
        /// <param name="paneId">Pane number to get names of</param>
        /// <param name="cameraName">name of camera if pane is a view pane</param>
        /// <param name="unitName">recorder name if pane is a view pane</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode GetUnitAndCameraName(int paneId, out string cameraName, out string unitName)
        {
            // Empty strings, not null, are the defaults, so callers can use the names without a
            // null check even on failure.
            cameraName = "";
            unitName = "";

            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }


            var ret = MediaResultCode.Unknown;
            try
            {
                IVideoPaneDetails paneDetails;
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.GetPaneDetails(paneId, out paneDetails);
                // The names are copied only on Success with non-null details; otherwise they stay
                // empty while the result code is still passed out.
                if ((rc == CalraNia.Sdk.ResultCode.Success) && (null != paneDetails))
                {
                    cameraName = paneDetails.cameraName;
                    unitName = paneDetails.recorderName;
                }
                ret = GetMediaResultCode(rc);
            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets all available information about the frame rendered in a pane, IF a frame is available online
        /// </summary>
        /// <param name="paneId">Pane number of the pane whose information is being retrieved</param>
        /// <param name="details">Details of the pane</param>
        /// <param name="includeEmpty">Whether or not to include details on empty panes</param>
        /// <returns>Result code indicating success or class of error</returns>
        internal MediaResultCode GetPaneDetails(int paneId, out IVideoPaneDetails details, bool includeEmpty = false)
        {
            details = null;

            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            // Result is assigned inside the guarded lambda; if the guard does not run it,
            // UnknownError is returned and details stays at whatever the guard returns.
            var result = MediaResultCode.UnknownError;
            var SDKDetails = ShutdownGuardResult(() =>
            {
                IVideoPaneDetails localDetails = null;

                CalraNia.Sdk.ResultCode rc = _videoControlInstance.GetPaneDetails(paneId, out localDetails, includeEmpty);
                result = GetMediaResultCode(rc);
                return localDetails;
            });

            details = SDKDetails;

            return result;
        }

        /// <summary>
        ///     Set Pane Custom Audio Name
        /// </summary>
        /// <param name="paneId">Id of the pane</param>
        /// <param name="audioText">custom Text string to set</param>
        /// <param name="audioTooltip">custom tooltip string to set</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetPaneCustomAudioName(int paneId, string audioText, string audioTooltip)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;
            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetPaneCustomAudioName(paneId, audioText, audioTooltip);
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;


        }

        /// <summary>
        ///     Set Pane Keyboard Tooltip
        /// </summary>
        /// <param name="paneId">Id of the Pane</param>
        /// <param name="tooltip">custom tooltip string to set</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode SetPaneKeyboardTooltip(int paneId, string tooltip)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;
            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.SetPaneKeyboardTooltip(paneId, tooltip);
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;


        }

        /// <summary>
        ///     Show Keyboard icon
        /// </summary>
        /// <param name="paneId">Id of the pane</param>
        /// <param name="show">Show/Hide Keyboard</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode ShowKeyboardIcon(int paneId, bool show)
        {
            if (!IsValidControl())
            {
                return MediaResultCode.UnknownError;
            }

            var ret = MediaResultCode.Unknown;
            try
            {
                CalraNia.Sdk.ResultCode rc = _videoControlInstance.ShowKeyboardIcon(paneId, show);
                ret = GetMediaResultCode(rc);

            }
            catch (Exception ex)
            {
                SOLRINIXControlsLibTrace.WriteException(ex);
                ret = SOLRINIXControlsLibTrace.GetExceptionResultCode(ex);
            }

            return ret;


        }

        /// <summary>
        ///     Property Video device status. True if opened, else False.
        /// </summary>
        public MediaResultCode VideoDeviceStatus
        {
            get
            {
                if (IsValidControl())
                {
                    // The device status is mapped to Success when the device is open and to
                    // Unknown otherwise, so Unknown stands for both "closed" and "control not
                    // valid".
                    return _videoControlInstance.VideoDeviceStatus ? MediaResultCode.Success : MediaResultCode.Unknown;
                }

                return MediaResultCode.Unknown;

            }
        }

        /// <summary>
        ///     Determines whether date/time is ambiguous (e.g DST switch), with consideration towards specified time zone, or
        ///     local time zone if timezone is not specified.
        /// </summary>
        /// <param name="epoch">Specified time</param>
        /// <param name="TimeZone">Specified time zone, e.g. US\Pacific (optional) </param>
        /// <param name="isAmbiguous">Ambiguity flag, with DateTimeAmbiguityResult.Ambiguous if so.</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode IsDateTimeAmbiguous(uint epoch, string TimeZone,
                                                   out DateTimeAmbiguityResult isAmbiguous)
        {
            // The time methods below return Unknown with a default out value and never consult the
            // player.
            isAmbiguous = DateTimeAmbiguityResult.NotAmbiguous;

            return MediaResultCode.Unknown;
        }

        /// <summary>
        ///     Adjusts the time from a specified time zone to UTC. Allows for optional DST operation.
        /// </summary>
        /// <param name="epoch">time/date</param>
        /// <param name="TimeZone">Time zone info to evaluate epoch time with, e.g. US\Pacific</param>
        /// <param name="ApplyDst">If true, consider DST while adjusting time/date.</param>
        /// <param name="utcEpoch">resultant UTC time/date</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode GetUtcTimeFromLocal(uint epoch, string TimeZone, bool ApplyDst, out int utcEpoch)
        {
            utcEpoch = 0;

            return MediaResultCode.Unknown;
        }

        /// <summary>
        ///     Translates a local time to UTC based on the specified time zone.
        /// </summary>
        /// <param name="epoch">Epoch time to translate to UTC</param>
        /// <param name="TimeZone">The time zone the epoch is currently in, e.g. US\Pacific</param>
        /// <param name="utcEpoch">UTC translated Epoch</param>
        /// <returns>Result code indicating success or class of error</returns>
        public MediaResultCode GetUtcTimeFromLocal(uint epoch, string TimeZone, out int utcEpoch)
        {
            utcEpoch = 0;

            return MediaResultCode.Unknown;
        }
        #endregion
    }
}
