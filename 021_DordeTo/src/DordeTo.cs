/*
 * Converts fixed-layout native recorder and camera records into managed structs by reading fields
 * at fixed byte offsets from a raw pointer. It also wraps camera and recorder alert and storage
 * notifications as EventArgs, turning an integer count of seconds since the Unix epoch into a
 * DateTime. A recorder record embeds up to 32 camera records, each parsed by the camera
 * constructor, and RecorderInfoChangedEventArgs carries the finished recorder struct. The
 * remaining helper classes hold an int ordering predicate or own unmanaged memory that their
 * Dispose methods release.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DordeTo.Camera;
using DordeTo.Recorder;
using holissdkadapternative;


namespace DordeTo
{
    /// <summary>
    /// 비즈니스 로직 용
    /// </summary>
    public struct SeltanexCameraInfo
    {
        /// <summary>
        /// Reads one camera record with this layout: the channel number as an int at offset 0, the
        /// name at offset 4, the status int at offset 136, and four flag bytes at offsets 140 to
        /// 143. Any nonzero flag byte becomes true.
        /// </summary>
        public unsafe SeltanexCameraInfo(tag_PDP_SeltanexCameraInfo* info)
        {
            // The string constructor reads bytes from offset 4 up to the first zero byte, so the
            // name must be zero-terminated inside the record.
            Name = new string((sbyte*)((int)info + 4));
            ChannelNumber = *(int*)info;
            Status = (DordeTo.Camera.Status)(*(int*)((int)info + 136));
            IsPtz = *(byte*)((int)info + 140) != 0;
            IsAudio = *(byte*)((int)info + 141) != 0;
            IsIP = *(byte*)((int)info + 142) != 0;
            IsLiveOnly = *(byte*)((int)info + 143) != 0;
        }

        public int ChannelNumber;
        public string Name;
        public DordeTo.Camera.Status Status;
        public bool IsPtz;
        public bool IsAudio;
        public bool IsIP;
        public bool IsLiveOnly;
    }

    /// <summary>
    /// 비즈니스 로직 용
    /// </summary>
    public struct SeltanexRecorderInfo
    {
        /// <summary>
        /// Reads a recorder record with this layout: the unit name at offset 0, the alert state at
        /// 132, the storage state at 136, the camera count at 140, the channel id at 144, the
        /// camera array at 148 and TzIndex at 4756. The 32 camera slots of 144 bytes each fill
        /// exactly 148 + 4608 = 4756 bytes, so TzIndex follows the array.
        /// </summary>
        public unsafe SeltanexRecorderInfo(tag_PDP_SeltanexRecorderInfo* info)
        {
            AlertState = (Recorder.AlertStatus)(*(int*)((int)info + 132));
            StorageState = (Recorder.StorageStatus)(*(int*)((int)info + 136));
            ChannelId = *(int*)((int)info + 144);
            UnitName = new string((sbyte*)info);
            // CameraInfo is always created, even when no cameras are read, so callers get an empty
            // collection rather than null.
            CameraInfo = new System.Collections.ObjectModel.Collection<SeltanexCameraInfo>();
            uint count = (uint)(*((int*)((int)info + 140)));
            // Only counts from 1 to 32 are parsed. Any other value leaves CameraInfo empty. A
            // negative count such as -1 becomes 4294967295 as a uint and fails this check, so it
            // cannot drive reads past the 32 slots.
            if (count > 0u && count <= 32u)
            {
                tag_PDP_SeltanexCameraInfo* cameraInfoPtr = (tag_PDP_SeltanexCameraInfo*)((int)info + 148);
                for (uint index = 0u; index < (uint)(*((int*)((int)info + 140))); index++)
                {
                    SeltanexCameraInfo item = new SeltanexCameraInfo(cameraInfoPtr);
                    CameraInfo.Add(item);
                    // Steps the pointer by one 144-byte camera record. The second camera starts at
                    // offset 148 + 144 = 292.
                    cameraInfoPtr = (tag_PDP_SeltanexCameraInfo*)((int)cameraInfoPtr + 144);
                }
            }
            TzIndex = *((int*)((int)info + 4756));
        }

        public string UnitName;
        public Recorder.AlertStatus AlertState;
        public Recorder.StorageStatus StorageState;
        public int ChannelId;
        public Collection<SeltanexCameraInfo> CameraInfo;
        public int TzIndex;
    }
}

namespace DordeTo.Camera
{

    public class AlertStatusEventArgs : EventArgs
    {
        private int m_cameraIndex;
        private AlertStatus m_alertId;
        private DateTime m_eventTime;
        private bool m_isBegin;

        /// <summary>
        /// eventTime counts seconds from the Unix epoch. For example, 86400 yields midnight one day
        /// after the epoch. The resulting DateTime has an unspecified Kind, and a negative value
        /// gives a time before the epoch.
        /// </summary>
        public AlertStatusEventArgs(int cameraIndex, AlertStatus alertId, [MarshalAs(UnmanagedType.U1)] bool isBegin, int eventTime)
        {
            this.m_cameraIndex = cameraIndex;
            this.m_alertId = alertId;
            this.m_eventTime = new DateTime(1970, 1, 1, 0, 0, 0);
            this.m_isBegin = isBegin;
            // The epoch base must be set before this addition, because AddSeconds returns a new
            // value built from the current m_eventTime.
            this.m_eventTime = this.m_eventTime.AddSeconds((double)eventTime);
        }

        public int CameraIndex
        {
            get { return m_cameraIndex; }
        }

        public AlertStatus AlertStatus
        {
            get { return m_alertId; }
        }

        public DateTime EventTime
        {
            get { return m_eventTime; }
        }

        public bool IsBegin
        {
            // The U1 attribute makes interop callers receive the bool as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_isBegin; }
        }
    }

    /// <summary>
    /// Unlike the alert arguments, this carries no begin flag, only the storage state reported at
    /// the given time.
    /// </summary>
    public class StorageStatusEventArgs : EventArgs
    {
        public StorageStatusEventArgs(int cameraIndex, StorageStatus alertId, int eventTime)
        {
            this.m_cameraIndex = cameraIndex;
            this.m_alertId = alertId;
            this.m_eventTime = new DateTime(1970, 1, 1, 0, 0, 0);
            this.m_eventTime = this.m_eventTime.AddSeconds((double)eventTime);
        }

        public int CameraIndex
        {
            get { return m_cameraIndex; }
        }

        public StorageStatus StorageStatus
        {
            get { return m_alertId; }
        }

        public DateTime EventTime
        {
            get { return m_eventTime; }
        }

        private int m_cameraIndex;
        private StorageStatus m_alertId;
        private DateTime m_eventTime;
    }
}

namespace DordeTo.Recorder
{
    /// <summary>
    /// This is the recorder-level counterpart of the camera alert arguments, so it has no camera
    /// index.
    /// </summary>
    public class AlertStatusEventArgs : EventArgs
    {
        private AlertStatus m_alertId;
        private DateTime m_eventTime;
        private bool m_isBegin;

        public AlertStatusEventArgs(AlertStatus alertId, [MarshalAs(UnmanagedType.U1)] bool isBegin, int eventTime)
        {
            this.m_alertId = alertId;
            this.m_eventTime = new DateTime(1970, 1, 1, 0, 0, 0);
            this.m_isBegin = isBegin;
            this.m_eventTime = this.m_eventTime.AddSeconds((double)eventTime);
        }

        public AlertStatus AlertStatus
        {
            get { return m_alertId; }
        }

        public DateTime EventTime
        {
            get { return m_eventTime; }
        }

        public bool IsBegin
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_isBegin; }
        }
    }

    public class StorageStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Converts eventTime from epoch seconds in the same way as the camera storage arguments.
        /// </summary>
        public StorageStatusEventArgs(StorageStatus alertId, int eventTime)
        {
            this.m_alertId = alertId;
            this.m_eventTime = new DateTime(1970, 1, 1, 0, 0, 0);
            this.m_eventTime = this.m_eventTime.AddSeconds((double)eventTime);
        }

        public StorageStatus StorageStatus
        {
            get { return m_alertId; }
        }

        public DateTime EventTime
        {
            get { return m_eventTime; }
        }

        private StorageStatus m_alertId;
        private DateTime m_eventTime;
    }
}

namespace DordeTo
{
    public class RecorderInfoChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The struct is copied into the field, but its CameraInfo collection is a reference, so
        /// the copy and the caller share the same camera list.
        /// </summary>
        public RecorderInfoChangedEventArgs(SeltanexRecorderInfo info)
        {
            m_recorderInfo = info;
        }

        public SeltanexRecorderInfo Info
        {
            get { return m_recorderInfo; }
        }

        private SeltanexRecorderInfo m_recorderInfo;
    }
}

namespace cliext
{
    internal class ComparerWrapper
    {
        /// <summary>
        /// Stores the non-generic comparer exactly as passed in, including null.
        /// </summary>
        internal System.Collections.IComparer _Mycomp;
        public ComparerWrapper(System.Collections.IComparer _Comp)
        {
            _Mycomp = _Comp;
        }
    }
}
namespace msclr
{
    namespace interop
    {
        internal class context_node_base
        {
            /// <summary>
            /// This static flag is shared by every class that derives from context_node_base and
            /// starts out true.
            /// </summary>
            public static bool _Needs_Context = true;
        }
    }
}
namespace cliext
{
    namespace impl
    {
        /// <summary>
        /// Holds an ordering predicate over int. Because each value is its own key, key_comp and
        /// value_comp return the same delegate.
        /// </summary>
        internal class OrderedComparerHolder
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="OrderedComparerHolder"/> class.
            /// </summary>
            /// <param name="_Pred">The ordering predicate.</param>
            public OrderedComparerHolder(Microsoft.VisualC.StlClr.BinaryDelegate<int, int, bool> _Pred)
            {
                comp = _Pred;
                _Multi = false;
            }
            /// <summary>
            /// The parameterless constructor uses Module1.fo as the predicate instead of one
            /// supplied by the caller.
            /// </summary>
            public OrderedComparerHolder()
            {
                comp = Module1.fo;
                _Multi = false;
            }
            internal Microsoft.VisualC.StlClr.BinaryDelegate<int, int, bool> comp;
            internal bool _Multi;
            public Microsoft.VisualC.StlClr.BinaryDelegate<int, int, bool> key_comp()
            {
                return this.comp;
            }
            public Microsoft.VisualC.StlClr.BinaryDelegate<int, int, bool> value_comp()
            {
                return this.comp;
            }
            /// <summary>
            /// The key of an int element is the element itself, so the value is returned unchanged.
            /// </summary>
            public static int get_key(ref int _Val)
            {
                return _Val;
            }

            /// <summary>
            /// An int element needs no teardown, so this method does nothing.
            /// </summary>
            public static void unmake_value(ref int _Val)
            {
            }
        }
    }
}
namespace msclr
{
    namespace interop
    {
        /// <summary>
        /// Owns the objects added to _clean_up_list. Disposing walks the list from first to last
        /// and disposes each entry that implements IDisposable; other entries are skipped.
        /// </summary>
        internal class marshal_context : IDisposable
        {
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                // When disposing is false, nothing is released, because the list entries may
                // already have been finalized.
                if (disposing)
                {
                    this.DisposeCleanUpList();
                }
            }

            private void DisposeCleanUpList()
            {
                foreach (object current in this._clean_up_list)
                {
                    IDisposable disposable = current as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();
            public marshal_context()
            {
            }
            
            public void Dispose()
            {
                this.Dispose(true);
                // Finalization is suppressed because the cleanup has just run.
                GC.SuppressFinalize(this);
            }
            
        }
        /// <summary>
        /// Owns the native pointer _ptr. Both the disposing path and the finalizer path pass it to
        /// Module1.lm.
        /// </summary>
        internal class NativePointerHolder : context_node_base, IDisposable
        {
            private unsafe sbyte* _ptr;

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    this.ReleasePointer();
                    return;
                }
                this.ReleasePointerOnFinalize();
            }
            private unsafe void ReleasePointer()
            {
                Module1.lm(this._ptr);
            }
            
            private unsafe void ReleasePointerOnFinalize()
            {
                Module1.lm(this._ptr);
            }
            
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
            
        }
        internal class HGlobalStringMarshaler : context_node_base, IDisposable
        {
            private IntPtr _ip;
            /// <summary>
            /// Copies the string into newly allocated unmanaged UTF-16 memory and writes its
            /// address into the caller's slot. That address remains valid only until this object is
            /// disposed.
            /// </summary>
            public unsafe HGlobalStringMarshaler(char** _to_object, string _from_object)
            {
                // For a null string, StringToHGlobalUni returns IntPtr.Zero, so the caller's slot
                // receives a null pointer.
                this._ip = Marshal.StringToHGlobalUni(_from_object);
                *_to_object = (char*)this._ip.ToPointer();
            }
            
            private void ReleaseString()
            {
                this.FreeString();
            }
            
            private void FreeString()
            {
                // The zero check skips freeing when no memory was allocated, such as after a null
                // input.
                if (this._ip != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(this._ip);
                }
            }
            
            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                // Both branches free the same unmanaged block, because HGlobal memory can be
                // released whether or not managed objects are still reachable.
                if (disposing)
                {
                    this.FreeString();
                    return;
                }
                this.FreeString();
            }
            
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
            
        }
    }
}
