// Stand-in for AForge.NET's video capture (AForge.Video, AForge.Video.DirectShow), which reads
// webcams through DirectShow on Windows. A device is plain here: the video input devices are the
// /dev/video* files of this machine, and a device offers no capture mode, so it never starts and
// never raises a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public Bitmap Frame { get; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string monikerString)
        {
            MonikerString = monikerString;
            Name = Path.GetFileName(monikerString);
        }

        public string Name { get; }

        public string MonikerString { get; }
    }

    public class FilterInfoCollection : CollectionBase
    {
        public FilterInfoCollection(Guid category)
        {
            if (category == FilterCategory.VideoInputDevice && Directory.Exists("/dev"))
            {
                foreach (var device in Directory.GetFiles("/dev", "video*").OrderBy(d => d))
                {
                    InnerList.Add(new FilterInfo(device));
                }
            }
        }

        public FilterInfo this[int index] => (FilterInfo)InnerList[index];
    }

    public class VideoCapabilities
    {
        public Size FrameSize { get; set; }
    }

    public class VideoCaptureDevice
    {
        public VideoCaptureDevice(string deviceMoniker)
        {
        }

        public event NewFrameEventHandler NewFrame;

        public VideoCapabilities[] VideoCapabilities { get; } = new VideoCapabilities[0];

        public VideoCapabilities VideoResolution { get; set; }

        public bool IsRunning { get; private set; }

        public void Start()
        {
            IsRunning = VideoResolution != null;
        }

        public void SignalToStop()
        {
            IsRunning = false;
        }
    }
}
