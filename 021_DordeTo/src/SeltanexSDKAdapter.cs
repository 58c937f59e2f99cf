/*
 * Wraps a native adapter object in a managed, disposable class. Public methods forward to
 * NativeMethods calls on the native pointer, and callback entry points raise .NET events to
 * subscribers. A ReaderWriterLock guards the pointer: ordinary calls take the read lock and skip
 * the native call once the pointer is null, while teardown takes the write lock to delete the
 * native object and clear the pointer. Disposal removes the status callbacks, deletes the native
 * object and frees any allocated GCHandles. The explicit Dispose path also disposes the session id
 * collection.
 */
using System;
using System.Runtime;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace DordeTo
{
    public unsafe class SeltanexSDKAdapter : IDisposable
    {
        /// <summary>
        /// These defaults are public static and mutable, so a change made through any code affects
        /// every instance in the process. The units of the poll values are not set here.
        /// </summary>
        public static int DefaultPollTime = 30;
        public static int DataPollInterval = 300;
        public static int FastPollTime = 5;
        public static bool DataPoll = true;
        public static int DefaultCommunicationPort = 37777;
        public static int DefaultStreamingPort = 554;
        public static bool CanFindTimeZone = false;

        /// <summary>
        /// Backing delegates for the events declared below. The event accessors, raise_ methods and
        /// callback entry points all read and write these fields directly.
        /// </summary>
        System.EventHandler<System.EventArgs> m_pConnectedEvent;
        System.EventHandler<System.EventArgs> m_pDisconnectedEvent;
        System.EventHandler<RecorderInfoChangedEventArgs> m_pRecorderInfoChangedEvent;
        System.EventHandler<DordeTo.Camera.AlertStatusEventArgs> m_pCameraAlertStatusNotificationEvent;
        System.EventHandler<DordeTo.Camera.StorageStatusEventArgs> m_pCameraStorageStatusNotificationEvent;
        System.EventHandler<DordeTo.Recorder.AlertStatusEventArgs> m_pRecorderAlertStatusNotificationEvent;
        System.EventHandler<DordeTo.Recorder.StorageStatusEventArgs> m_pRecorderStorageStatusNotificationEvent;
        /// <summary>
        /// Native object owned by this instance. It is read under the read lock for calls and set
        /// to null under the write lock once deleted, so null means disposed.
        /// </summary>
        holissdkadapternative.SeltanexSDKAdapter* m_pAdapter;

        /// <summary>
        /// Several threads can hold the reader lock at once to call into the native object, but the
        /// writer lock in Disposal waits until all of them leave before the object is deleted.
        /// </summary>
        readonly ReaderWriterLock m_AccessLock = new ReaderWriterLock();

        /// <summary>
        /// When allocated, each handle keeps a callback delegate reachable so the garbage collector
        /// cannot reclaim it. Disposal frees only the handles whose IsAllocated is true.
        /// </summary>
        GCHandle m_GotConnectedCallbackDelegateHandleUnSafe;
        GCHandle m_GotDisconnectedCallbackDelegateHandleUnSafe;
        GCHandle m_GotRecorderInfoChangedCallbackDelegateHandleUnSafe;
        GCHandle m_GotCameraAlertStatusCallbackDelegateHandleUnSafe;
        GCHandle m_GotCameraStorageStatusCallbackDelegateHandleUnSafe;
        GCHandle m_GotRecorderAlertStatusCallbackDelegateHandleUnSafe;
        GCHandle m_GotRecorderStorageStatusCallbackDelegateHandleUnSafe;
        readonly SessionIdCollection m_nSessionIds;

        // define callback delegates//
        [return:MarshalAs(UnmanagedType.U1)]
        delegate bool GotCameraAlertStatusCallbackDelegateUnsafe(holissdkadapternative.camera.tag_PDP_SeltanexAlertStatusCallbackInfo callbackInfo);

        [return:MarshalAs(UnmanagedType.U1)]
        delegate bool GotCameraStorageStatusCallbackDelegateUnsafe(holissdkadapternative.camera.tag_PDP_SeltanexStorageStatusCallbackInfo callbackInfo);

        [return:MarshalAs(UnmanagedType.U1)]
        delegate bool GotConnectedCallbackDelegateUnsafe();

        [return:MarshalAs(UnmanagedType.U1)]
        delegate bool GotDisconnectedCallbackDelegateUnsafe();

        [return:MarshalAs(UnmanagedType.U1)]
        delegate bool GotRecorderAlertStatusCallbackDelegateUnsafe(holissdkadapternative.recorder.tag_PDP_SeltanexAlertStatusCallbackInfo callbackInfo);

        [return:MarshalAs(UnmanagedType.U1)]
        delegate bool GotRecorderInfoChangedCallbackDelegateUnsafe(holissdkadapternative.tag_PDP_SeltanexRecorderInfo callbackInfo);

        [return:MarshalAs(UnmanagedType.U1)]
        delegate bool GotRecorderStorageStatusCallbackDelegateUnsafe(holissdkadapternative.recorder.tag_PDP_SeltanexStorageStatusCallbackInfo callbackInfo);

        /// <summary>
        /// Shared teardown for both the explicit and finalizer paths. The disposing flag is not
        /// read here, so both paths do the same native cleanup.
        /// </summary>
        protected virtual void Disposal([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // A null pointer means an earlier call already deleted the native object, so a second
            // Disposal skips the native calls entirely.
            if (m_pAdapter != null)
            {
                // The status callbacks are removed before the native object is deleted. These four
                // removals run outside the lock.
                NativeMethods.SeltanexSDKAdapter_RemoveCameraStorageStatusCallback(m_pAdapter, 0);
                NativeMethods.SeltanexSDKAdapter_RemoveCameraAlertStatusCallback(m_pAdapter, 0);
                NativeMethods.SeltanexSDKAdapter_RemoveRecorderStorageStatusCallback(m_pAdapter, 0);
                NativeMethods.SeltanexSDKAdapter_RemoveRecorderAlertStatusCallback(m_pAdapter, 0);

                // Timeout.Infinite blocks until every reader holding the lock (Disconnect,
                // IsConnected and the others) has finished its native call.
                m_AccessLock.AcquireWriterLock(Timeout.Infinite);
                try
                {
                    NativeMethods.SeltanexSDKAdapter_Delete(m_pAdapter);
                    // Clearing the pointer while still holding the writer lock means any reader
                    // that runs afterwards sees null and skips its native call.
                    m_pAdapter = null;
                }
                finally
                {
                    m_AccessLock.ReleaseWriterLock();
                }
            }

            // GCHandle is a struct field, so Free clears this field's handle and IsAllocated reads
            // false on a later Disposal. A repeat call therefore does not free the handle twice.
            if (m_GotConnectedCallbackDelegateHandleUnSafe.IsAllocated)
            {
                m_GotConnectedCallbackDelegateHandleUnSafe.Free();
            }

            if (m_GotDisconnectedCallbackDelegateHandleUnSafe.IsAllocated)
            {
                m_GotDisconnectedCallbackDelegateHandleUnSafe.Free();
            }

            if (m_GotRecorderInfoChangedCallbackDelegateHandleUnSafe.IsAllocated)
            {
                m_GotRecorderInfoChangedCallbackDelegateHandleUnSafe.Free();
            }

            if (m_GotCameraAlertStatusCallbackDelegateHandleUnSafe.IsAllocated)
            {
                m_GotCameraAlertStatusCallbackDelegateHandleUnSafe.Free();
            }

            if (m_GotCameraStorageStatusCallbackDelegateHandleUnSafe.IsAllocated)
            {
                m_GotCameraStorageStatusCallbackDelegateHandleUnSafe.Free();
            }

            if (m_GotRecorderAlertStatusCallbackDelegateHandleUnSafe.IsAllocated)
            {
                m_GotRecorderAlertStatusCallbackDelegateHandleUnSafe.Free();
            }

            if (m_GotRecorderStorageStatusCallbackDelegateHandleUnSafe.IsAllocated)
            {
                m_GotRecorderStorageStatusCallbackDelegateHandleUnSafe.Free();
            }
        }

        /// <summary>
        /// Does nothing if the native object has already been deleted.
        /// </summary>
        public void Disconnect()
        {
            m_AccessLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                if (m_pAdapter != null)
                {
                    NativeMethods.SeltanexSDKAdapter_Disconnect(m_pAdapter);
                }
            }
            finally
            {
                m_AccessLock.ReleaseReaderLock();
            }
        }

        public void SetEventProcesingLevel(EventProcessingLevel level)
        {
            m_AccessLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                if (m_pAdapter != null)
                {
                    // The cast passes the managed enum's numeric value unchanged, so both enums
                    // must keep matching values.
                    NativeMethods.SeltanexSDKAdapter_SetEventProcessingLevel(m_pAdapter, (holissdkadapternative.EventProcessingLevel)level);
                }
            }
            finally
            {
                m_AccessLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Returns the native level, or Off once the adapter has been deleted, so callers get a
        /// value even after disposal.
        /// </summary>
        public EventProcessingLevel GetEventProcessingLevel()
        {
            m_AccessLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                if (m_pAdapter != null)
                {
                    return (EventProcessingLevel)NativeMethods.SeltanexSDKAdapter_GetEventProcessingLevel(m_pAdapter);
                }
                else
                {
                    return EventProcessingLevel.Off;
                }
            }
            finally
            {
                m_AccessLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// tzIndex is handed to the native side as is, with no range check here.
        /// </summary>
        public void SetTimeZone(int tzIndex)
        {
            m_AccessLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                if (m_pAdapter != null)
                {
                    NativeMethods.SeltanexSDKAdapter_SetTimeZone(m_pAdapter, tzIndex);
                }
            }
            finally
            {
                m_AccessLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Reads false both when the native side reports no connection and when the adapter has
        /// been deleted.
        /// </summary>
        public bool IsConnected
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = false;
                m_AccessLock.AcquireReaderLock(Timeout.Infinite);
                try
                {
                    if (m_pAdapter != null)
                    {
                        ret = NativeMethods.SeltanexSDKAdapter_GetIsConnected(m_pAdapter);
                    }
                }
                finally
                {
                    m_AccessLock.ReleaseReaderLock();
                }

                return ret;
            }
        }

        /// <summary>
        /// The custom accessors store handlers in m_pConnectedEvent, which
        /// GotConnectedCallbackInternal and raise_ConnectedEvent read.
        /// </summary>
        public event System.EventHandler<System.EventArgs> ConnectedEvent
        {
            add
            {
                m_pConnectedEvent += value;
            }

            remove
            {
                m_pConnectedEvent -= value;
            }
        }

        /// <summary>
        /// Public, so callers outside the class can raise the event with any sender.
        /// </summary>
        [SpecialName]
        public void raise_ConnectedEvent(Object sender, System.EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            System.EventHandler<System.EventArgs> handler = m_pConnectedEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event System.EventHandler<System.EventArgs> DisconnectedEvent
        {
            add
            {
                m_pDisconnectedEvent += value;
            }

            remove
            {
                m_pDisconnectedEvent -= value;
            }
        }

        [SpecialName]
        public void raise_DisconnectedEvent(Object sender, System.EventArgs e)
        {
            System.EventHandler<System.EventArgs> handler = m_pDisconnectedEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event System.EventHandler<RecorderInfoChangedEventArgs> RecorderInfoChangedEvent
        {
            add
            {
                m_pRecorderInfoChangedEvent += value;
            }

            remove
            {
                m_pRecorderInfoChangedEvent -= value;
            }
        }

        [SpecialName]
        public void raise_RecorderInfoChangedEvent(Object sender, RecorderInfoChangedEventArgs e)
        {
            System.EventHandler<RecorderInfoChangedEventArgs> handler = m_pRecorderInfoChangedEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event System.EventHandler<DordeTo.Camera.AlertStatusEventArgs> CameraAlertStatusNotificationEvent
        {
            add
            {
                m_pCameraAlertStatusNotificationEvent += value;
            }

            remove
            {
                m_pCameraAlertStatusNotificationEvent -= value;
            }
        }

        [SpecialName]
        public void raise_CameraAlertStatusNotificationEvent(Object sender, DordeTo.Camera.AlertStatusEventArgs e)
        {
            System.EventHandler<DordeTo.Camera.AlertStatusEventArgs> handler = m_pCameraAlertStatusNotificationEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event System.EventHandler<DordeTo.Camera.StorageStatusEventArgs> CameraStorageStatusNotificationEvent
        {
            add
            {
                m_pCameraStorageStatusNotificationEvent += value;
            }

            remove
            {
                m_pCameraStorageStatusNotificationEvent -= value;
            }
        }

        [SpecialName]
        public void raise_CameraStorageStatusNotificationEvent(Object sender, DordeTo.Camera.StorageStatusEventArgs e)
        {
            System.EventHandler<DordeTo.Camera.StorageStatusEventArgs> handler = m_pCameraStorageStatusNotificationEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event System.EventHandler<DordeTo.Recorder.AlertStatusEventArgs> RecorderAlertStatusNotificationEvent
        {
            add
            {
                m_pRecorderAlertStatusNotificationEvent += value;
            }

            remove
            {
                m_pRecorderAlertStatusNotificationEvent -= value;
            }
        }

        [SpecialName]
        public void raise_RecorderAlertStatusNotificationEvent(Object sender, DordeTo.Recorder.AlertStatusEventArgs e)
        {
            System.EventHandler<DordeTo.Recorder.AlertStatusEventArgs> handler = m_pRecorderAlertStatusNotificationEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event System.EventHandler<DordeTo.Recorder.StorageStatusEventArgs> RecorderStorageStatusNotificationEvent
        {
            add
            {
                m_pRecorderStorageStatusNotificationEvent += value;
            }

            remove
            {
                m_pRecorderStorageStatusNotificationEvent -= value;
            }
        }

        [SpecialName]
        public void raise_RecorderStorageStatusNotificationEvent(Object sender, DordeTo.Recorder.StorageStatusEventArgs e)
        {
            System.EventHandler<DordeTo.Recorder.StorageStatusEventArgs> handler = m_pRecorderStorageStatusNotificationEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Entry point for the connected notification. It raises ConnectedEvent with this instance
        /// as sender and always returns true, whether or not anyone subscribed. An exception thrown
        /// by a handler propagates out of this method.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        private bool GotConnectedCallbackInternal()
        {
            EventArgs connectedEvent = new EventArgs();

            System.EventHandler<System.EventArgs> handler = m_pConnectedEvent;
            if (handler != null)
            {
                handler(this, connectedEvent);
            }

            return true;
        }

        /// <summary>
        /// Same as the connected callback but for DisconnectedEvent. It always returns true.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        private bool GotDisconnectedCallbackInternal()
        {
            EventArgs disconnectedEvent = new EventArgs();

            System.EventHandler<System.EventArgs> handler = m_pDisconnectedEvent;
            if (handler != null)
            {
                handler(this, disconnectedEvent);
            }

            return true;
        }

        /// <summary>
        /// With disposing true, the session id collection is disposed in a finally block, so it is
        /// released even if the native teardown throws. The finalizer path, where disposing is
        /// false, leaves this managed member alone because it may already have been finalized.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Disposal(true);
                }
                finally
                {
                    ((IDisposable)m_nSessionIds).Dispose();
                }
            }
            else
            {
                Disposal(false);
            }
        }

        /// <summary>
        /// SuppressFinalize stops the finalizer from running Disposal again after an explicit
        /// dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only if Dispose() was never called. It does the native teardown but not the session
        /// id disposal.
        /// </summary>
        ~SeltanexSDKAdapter()
        {
            Dispose(false);
        }
    }
}
