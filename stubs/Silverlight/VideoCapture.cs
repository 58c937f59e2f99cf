// Stands for Silverlight's webcam capture (System.Windows.Media: CaptureDeviceConfiguration,
// CaptureSource, VideoCaptureDevice, CaptureState, CaptureImageCompletedEventArgs, VideoBrush),
// which WPF lacks. This machine offers no capture device: the device list is empty and access is
// refused, so a capture source cannot start and takes no snapshot.
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;

namespace System.Windows.Media
{
    public class VideoCaptureDevice
    {
    }

    public static class CaptureDeviceConfiguration
    {
        public static bool AllowedDeviceAccess
        {
            get { return false; }
        }

        public static ReadOnlyCollection<VideoCaptureDevice> GetAvailableVideoCaptureDevices()
        {
            return new ReadOnlyCollection<VideoCaptureDevice>(new VideoCaptureDevice[0]);
        }

        public static VideoCaptureDevice GetDefaultVideoCaptureDevice()
        {
            return null;
        }

        /// <summary>
        /// With no device there is nothing to grant.
        /// </summary>
        public static bool RequestDeviceAccess()
        {
            return false;
        }
    }

    public enum CaptureState
    {
        Stopped,
        Started,
        Failed
    }

    public class CaptureImageCompletedEventArgs : EventArgs
    {
        public CaptureImageCompletedEventArgs(WriteableBitmap result)
        {
            Result = result;
        }

        public WriteableBitmap Result { get; private set; }
    }

    public class CaptureSource
    {
        public event EventHandler<CaptureImageCompletedEventArgs> CaptureImageCompleted;

        public VideoCaptureDevice VideoCaptureDevice { get; set; }

        public CaptureState State { get; private set; }

        /// <summary>
        /// A source starts only on a device.
        /// </summary>
        public void Start()
        {
            if (VideoCaptureDevice == null)
                throw new InvalidOperationException("No video capture device is set.");
            State = CaptureState.Started;
        }

        public void Stop()
        {
            State = CaptureState.Stopped;
        }

        /// <summary>
        /// A snapshot needs a started source; no device here gives frames, so none is taken.
        /// </summary>
        public void CaptureImageAsync()
        {
            if (State != CaptureState.Started)
                throw new InvalidOperationException("The capture source is not started.");
            CaptureImageCompleted?.Invoke(this, new CaptureImageCompletedEventArgs(null));
        }
    }

    /// <summary>
    /// Shows a capture source's video; SourceName names the source it was given.
    /// </summary>
    public class VideoBrush
    {
        public string SourceName { get; private set; }

        public void SetSource(CaptureSource source)
        {
            SourceName = source.GetHashCode().ToString();
        }
    }
}
