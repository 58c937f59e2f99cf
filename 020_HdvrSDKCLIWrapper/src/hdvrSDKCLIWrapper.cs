/*
 * Declares an abstract managed contract for talking to a recorder, and a concrete partial class
 * that holds a native object pointer and bridges native callbacks to managed delegates. The
 * contract has six callback delegate types, a setter for each, and query and control methods that
 * report success as a bool. Each Set...Callback override stores the caller's delegate in a field
 * and frees any earlier GCHandle. Where it registers, it wraps a private ...Internal method in a
 * cdecl delegate, keeps a GCHandle and passes the wrapper to a matching ...UnSafe setter. When
 * native code calls back, the wrappers copy raw buffers into managed arrays and forward to the
 * stored delegate. Disposal follows the Dispose(bool) pattern: the public Dispose calls the
 * virtual overload, and the derived override runs its cleanup before the base.
 */
#pragma warning disable 1591

namespace HdvrSDKCLIWrapper {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Managed code wrapper for IHdvrAccess implementation.
    /// </summary>
    public abstract class IHdvrAccessCLI : System.IDisposable
    {
        /// <summary>
        /// MarshalAs U1 makes the bool cross the interop boundary as a single byte rather than the
        /// default four-byte Win32 BOOL. The same attribute recurs on every bool return and bool
        /// parameter below.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public delegate bool GotFrameDelegate(byte[] p_buf, uint bufsize, int widht, int height, uint time, uint miliseconds);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public delegate bool GotCompressedFrameDelegate(byte[] p_buf, uint bufsize, uint time, uint miliseconds, HdvrCodecType codecType);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public delegate bool GotErrorDelegate(int error);

        /// <summary>
        /// payload is typed as System.ValueType, so a receiver has to cast or unbox it to the
        /// concrete struct before reading fields.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public delegate bool GotMessageDelegate(int param, int value, System.ValueType payload, int length);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public delegate bool GotAlarmDelegate(int alarmNumber, long time, uint miliseconds);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public delegate bool GotTimeoutDelegate(int reason);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool SetGotFrameCallback(IHdvrAccessCLI.GotFrameDelegate f_GotFrame);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool SetGotCompressedFrameCallback(IHdvrAccessCLI.GotCompressedFrameDelegate f_GotCompressedFrame);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool SetGotErrorCallback(IHdvrAccessCLI.GotErrorDelegate f_ErrorClip);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool SetGotAlarmCallback(IHdvrAccessCLI.GotAlarmDelegate f_GotAlarmDelegate);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool SetGotMessageCallback(IHdvrAccessCLI.GotMessageDelegate f_GotMessage);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool SetGotTimeoutCallback(IHdvrAccessCLI.GotTimeoutDelegate f_GotTimeout);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool SetConnectionTimeout(uint timeout_sec);

        /// <summary>
        /// The caller supplies the list, and the implementation reports the IDs through it; the
        /// bool return reports success only.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCamerasIds(List<uint> camerasIds);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetDevicesIds(List<uint> devicesIds);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool Discover();

        /// <summary>
        /// Unlike the other members, this returns an int status rather than a U1-marshalled bool.
        /// </summary>
        public abstract int Select(uint milisec);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetTimeZone(out int timeoffset);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool SetCameraId(uint cameraId);

        /// <summary>
        /// Because this is ref, the caller must initialise cameraId before the call, unlike the out
        /// parameters used elsewhere.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraId(ref uint cameraId);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraIP(out string cameraIP);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraSerialNumber(out string cameraSerialNumber);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraName(out string cameraName);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetDeviceName(out string deviceName);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetSystemName(out string systemName);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetRecorderTime(out ulong secondsFromEpoch);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraIsPTZ(ref bool isPTZ);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraNumPresets(ref uint presetsNo);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetDeviceNumTriggers(uint deviceId, ref uint triggersNo);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool Init(string host, ushort port, string user, string password);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool StartLive();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool StopLive();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool StartPlayback(uint from, uint to);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool StopPlayback();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool PTZTilt(hdvrSDKNative.TiltCommand command, int speed);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool PTZZoom(hdvrSDKNative.ZoomCommand command, int speed);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool PTZPan(hdvrSDKNative.PanCommand command, int speed);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool SetPreset(int presetNumber);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GotoPreset(int presetNumber);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool DeletePreset(int presetNumber);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraDeviceId(out uint cameraDeviceId);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraIsEnabled(out bool enabled);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetAPIVersion(out string version);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetServerVersion(out string version);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetServerDescription(out string description);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetServerModel(out string model);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetServerSerialNumber(out string serialNumber);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool CreateAlarm();

        /// <summary>
        /// The parameter is also marshalled as one byte, matching the return.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool SetAlarm([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool on);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool DeleteAlarm();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetAlarmCameraId(int alarmid, out int cameraId);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraDPTZTypes(out uint dptzTypes);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraMaker(out string cameraMaker);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool GetCameraModel(out string cameraModel);

        public IHdvrAccessCLI() {
        }

        /// <summary>
        /// The base has nothing to release; overrides put their cleanup here and call back into
        /// this method last.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        }

        /// <summary>
        /// Public entry point of the dispose pattern: it always takes the disposing path, then
        /// stops any finalizer from running a second cleanup.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            // Calling SuppressFinalize after Dispose(true) returns means a throw during cleanup
            // leaves finalization still enabled.
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Managed code wrapper for EvAPIHdvrAccess implementation.
    /// </summary>
    public partial class EvAPIHdvrAccessCLI : IHdvrAccessCLI
    {
        /// <summary>
        /// Raw pointer to the native implementation object; IHdvrAccess() hands it out
        /// reinterpreted as the base native type.
        /// </summary>
        private unsafe hdvrSDKNative.EvAPIHdvrAccess* m_EvAPIHdvrAccess;
        private readonly ReaderWriterLock m_AccessLock;
        /// <summary>
        /// Monitor object around the m_GotMessage assignment in SetGotMessageCallback;
        /// DisposeManagedResources disposes it only if it implements IDisposable.
        /// </summary>
        private object m_GotMessageLock;
        /// <summary>
        /// These GCHandles keep a delegate reachable while its handle stays allocated. For frame,
        /// compressed-frame and error the target is the cdecl wrapper; for message, alarm and
        /// timeout it is the caller's delegate.
        /// </summary>
        private GCHandle m_GotFrameDelegateHandle;
        private GCHandle m_GotCompressedFrameDelegateHandle;
        private GCHandle m_GotErrorDelegateHandle;
        private GCHandle m_GotMessageDelegateHandle;
        private GCHandle m_GotAlarmDelegateHandle;
        private GCHandle m_GotTimeoutDelegateHandle;
        private GCHandle m_GotFrameDelegateHandleUnSafe;
        private GCHandle m_GotCompressedFrameDelegateHandleUnSafe;
        private GCHandle m_GotErrorDelegateHandleUnSafe;
        private GCHandle m_GotMessageDelegateHandleUnSafe;
        private GCHandle m_GotAlarmDelegateHandleUnSafe;
        private GCHandle m_GotTimeoutDelegateHandleUnSafe;
        /// <summary>
        /// Caller-supplied callbacks that the ...Internal methods forward to; each is replaced
        /// whenever its setter is called again.
        /// </summary>
        private IHdvrAccessCLI.GotFrameDelegate m_GotFrame;
        private IHdvrAccessCLI.GotCompressedFrameDelegate m_GotCompressedFrame;
        private IHdvrAccessCLI.GotErrorDelegate m_GotError;
        private IHdvrAccessCLI.GotMessageDelegate m_GotMessage;
        private IHdvrAccessCLI.GotAlarmDelegate m_GotAlarm;
        private IHdvrAccessCLI.GotTimeoutDelegate m_GotTimeout;

        /// <summary>
        /// Cdecl makes the function pointer made from this delegate use the C calling convention.
        /// The byte* parameter reaches managed code as the native address, with no marshalling
        /// copy.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe delegate bool GotFrameDelegateUnSafe(byte* p_buf, uint bufsize, int widht, int height, uint time, uint miliseconds);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe delegate bool GotCompressedFrameDelegateUnSafe(byte* p_buf, uint bufsize, uint time, uint miliseconds, hdvrSDKNative.HdvrCodecType codecType);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private delegate bool GotErrorDelegateUnSafe(int error);

        /// <summary>
        /// payload comes in as a pointer to tagPayloadType, and length travels alongside it to the
        /// managed GotMessageDelegate.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe delegate bool GotMessageDelegateUnSafe(int param, int value, tagPayloadType* payload, int length);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private delegate bool GotAlarmDelegateUnSafe(int alarmNumber, long time, uint miliseconds);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private delegate bool GotTimeoutDelegateUnSafe(int reason);

        /// <summary>
        /// Native-facing frame handler: it snapshots the native buffer into managed memory, then
        /// forwards it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe bool GotFrameInternal(byte* p_buf, uint bufsize, int widht, int height, uint time, uint miliseconds)
        {
            // The uint size is cast to int unchecked, so a bufsize above int.MaxValue wraps
            // negative and the array creation throws OverflowException. A bufsize of 0 gives an
            // empty array and copies nothing.
            byte[] array = new byte[(int)bufsize];
            IntPtr source = new IntPtr((void*)p_buf);
            // Copies bufsize bytes from offset 0 of the native buffer; for bufsize 4096 the new
            // array holds bytes 0..4095. The managed receiver therefore holds its own copy and
            // does not depend on how long the native buffer lives.
            Marshal.Copy(source, array, 0, (int)bufsize);
            // The delegate's own return value is discarded, and the method reports true to native
            // code whatever the receiver returns. A null m_GotFrame throws NullReferenceException
            // here.
            m_GotFrame(array, bufsize, widht, height, time, miliseconds);
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe bool GotCompressedFrameInternal(byte* p_buf, uint bufsize, uint time, uint miliseconds, hdvrSDKNative.HdvrCodecType codecType)
        {
            byte[] array = new byte[(int)bufsize];
            IntPtr source = new IntPtr((void*)p_buf);
            Marshal.Copy(source, array, 0, (int)bufsize);
            // The native codec enum is converted to the managed HdvrCodecType by its underlying
            // value, so the two enums must keep matching numbering.
            m_GotCompressedFrame(array, bufsize, time, miliseconds, (HdvrCodecType)codecType);
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool GotErrorInternal(int error)
        {
            // As with frames, the receiver's result is ignored and native code always gets true.
            m_GotError(error);
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool GotAlarmInternal(int alarmNumber, long time, uint miliseconds)
        {
            // Unlike the frame and error handlers, this passes the receiver's result back to
            // native code.
            return m_GotAlarm(alarmNumber, time, miliseconds);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool GotTimeoutInternal(int reason)
        {
            return m_GotTimeout(reason);
        }

        /// <summary>
        /// Runs only on the disposing path, after aaw().
        /// </summary>
        private void DisposeManagedResources() {
            aaw();
            IDisposable disposable;
            // The as-cast yields null when the lock object does not implement IDisposable, and in
            // that case the dispose step is skipped.
            disposable = m_GotMessageLock as IDisposable;
            if (disposable != null) {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Gives native-level access to the wrapped object as its base interface type. The pointer
        /// is cast directly, with no offset adjustment.
        /// </summary>
        public unsafe hdvrSDKNative.IHdvrAccess* IHdvrAccess()
        {
            return (hdvrSDKNative.IHdvrAccess*)m_EvAPIHdvrAccess;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool SetGotFrameCallback(IHdvrAccessCLI.GotFrameDelegate f_GotFrame)
        {
            // The managed target is stored before the wrapper is registered, so a callback
            // arriving just after registration finds the new delegate. Passing null still
            // registers the wrapper, and GotFrameInternal would then throw when invoked.
            m_GotFrame = f_GotFrame;
            // Freeing the previous handle first means repeated calls do not pile up allocated
            // handles.
            if (m_GotFrameDelegateHandle.IsAllocated)
            {
                m_GotFrameDelegateHandle.Free();
            }
            // The wrapper is bound to this instance, so native calls reach GotFrameInternal and
            // from there m_GotFrame.
            GotFrameDelegateUnSafe gotFrameDelegateUnSafe = new GotFrameDelegateUnSafe(GotFrameInternal);
            // A normal GCHandle on the wrapper keeps it from being collected while its handle is
            // held, since native code only holds a function pointer made from it.
            GCHandle handle = GCHandle.Alloc(gotFrameDelegateUnSafe);
            m_GotFrameDelegateHandle = handle;
            SetGotFrameCallbackUnSafe(gotFrameDelegateUnSafe);
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool SetGotCompressedFrameCallback(IHdvrAccessCLI.GotCompressedFrameDelegate f_GotCompressedFrame)
        {
            m_GotCompressedFrame = f_GotCompressedFrame;
            if (m_GotCompressedFrameDelegateHandle.IsAllocated)
            {
                m_GotCompressedFrameDelegateHandle.Free();
            }
            GotCompressedFrameDelegateUnSafe gotCompressedFrameDelegateUnSafe = new GotCompressedFrameDelegateUnSafe(GotCompressedFrameInternal);
            GCHandle handle = GCHandle.Alloc(gotCompressedFrameDelegateUnSafe);
            m_GotCompressedFrameDelegateHandle = handle;
            // Same sequence as SetGotFrameCallback: store, free the old handle, wrap
            // GotCompressedFrameInternal, allocate a handle, register. Always returns true.
            SetGotCompressedFrameCallbackUnSafe(gotCompressedFrameDelegateUnSafe);
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool SetGotErrorCallback(IHdvrAccessCLI.GotErrorDelegate f_GotError)
        {
            m_GotError = f_GotError;
            if (m_GotErrorDelegateHandle.IsAllocated)
            {
                m_GotErrorDelegateHandle.Free();
            }
            GotErrorDelegateUnSafe gotErrorDelegateUnSafe = new GotErrorDelegateUnSafe(GotErrorInternal);
            GCHandle handle = GCHandle.Alloc(gotErrorDelegateUnSafe);
            m_GotErrorDelegateHandle = handle;
            // Same store, free, wrap, register sequence, routed through GotErrorInternal.
            SetGotErrorCallbackUnSafe(gotErrorDelegateUnSafe);
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool SetGotMessageCallback(IHdvrAccessCLI.GotMessageDelegate f_GotMessage)
        {
            // Only the field assignment sits under the lock; freeing the handle and registering
            // happen after the lock is released.
            Monitor.Enter(m_GotMessageLock);
            try
            {
                m_GotMessage = f_GotMessage;
            }
            finally
            {
                Monitor.Exit(m_GotMessageLock);
            }
            if (m_GotMessageDelegateHandle.IsAllocated)
            {
                m_GotMessageDelegateHandle.Free();
            }
            // A null delegate returns right after the old handle is freed, without building or
            // registering a new wrapper, so m_GotMessage is left null.
            if (null == f_GotMessage)
            {
                return true;
            }
            GCHandle handle;
            GotMessageDelegateUnSafe gotMessageDelegateUnSafe = new GotMessageDelegateUnSafe(GotMessageInternal);
            // Here the handle targets the caller's delegate, not the GotMessageInternal wrapper
            // created on the line above.
            handle = GCHandle.Alloc(f_GotMessage);
            m_GotMessageDelegateHandle = handle;
            SetGotMessageCallbackUnSafe(gotMessageDelegateUnSafe);
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool SetGotAlarmCallback(IHdvrAccessCLI.GotAlarmDelegate f_GotAlarm)
        {
            m_GotAlarm = f_GotAlarm;
            if (m_GotAlarmDelegateHandle.IsAllocated)
            {
                m_GotAlarmDelegateHandle.Free();
            }
            GotAlarmDelegateUnSafe gotAlarmDelegateUnSafe = new GotAlarmDelegateUnSafe(GotAlarmInternal);
            // As in SetGotMessageCallback, the handle targets f_GotAlarm, and the wrapper routes
            // through GotAlarmInternal. Unlike the message setter, a null delegate is still
            // registered.
            GCHandle handle = GCHandle.Alloc(f_GotAlarm);
            m_GotAlarmDelegateHandle = handle;
            SetGotAlarmCallbackUnSafe(gotAlarmDelegateUnSafe);
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool SetGotTimeoutCallback(IHdvrAccessCLI.GotTimeoutDelegate f_GotTimeout)
        {
            m_GotTimeout = f_GotTimeout;
            if (m_GotTimeoutDelegateHandle.IsAllocated)
            {
                m_GotTimeoutDelegateHandle.Free();
            }
            GotTimeoutDelegateUnSafe gotTimeoutDelegateUnSafe = new GotTimeoutDelegateUnSafe(GotTimeoutInternal);
            // The handle targets f_GotTimeout while native code receives the GotTimeoutInternal
            // wrapper; the method always returns true.
            GCHandle handle = GCHandle.Alloc(f_GotTimeout);
            m_GotTimeoutDelegateHandle = handle;
            SetGotTimeoutCallbackUnSafe(gotTimeoutDelegateUnSafe);
            return true;
        }

        /// <summary>
        /// The attribute lets corrupted-state exceptions such as access violations be handled
        /// within this method instead of bypassing it.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // true comes from the public Dispose(); false is the finalizer path, where only aaw()
            // runs before the base.
            if (disposing) {
                try {
                    DisposeManagedResources();
                } finally {
                    // Placing the base call in finally means it runs even if the managed cleanup
                    // throws.
                    base.Dispose(true);
                }
            } else {
                try {
                    // On the finalizer path, aaw() is the only step before the base call, which
                    // runs in finally either way.
                    aaw();
                } finally {
                    base.Dispose(false);
                }
            }
        }
    }

}

#pragma warning restore 1591
