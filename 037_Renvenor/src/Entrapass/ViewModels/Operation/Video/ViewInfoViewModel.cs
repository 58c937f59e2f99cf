using System;
using Renvenor.Entrapass.Business.Video;

namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    /// <summary>
    /// One pane of the video screen: the camera it shows (none while empty) and, in a playback, the
    /// period its recording covers and the time it plays.
    /// </summary>
    public class ViewInfoViewModel : ViewModelBase
    {
        public CameraStructure CameraInfo
        {
            get { return GetValue(() => CameraInfo); }
            set { SetValue(() => CameraInfo, value); }
        }

        public DateTime? StartDate
        {
            get { return GetValue(() => StartDate); }
            set { SetValue(() => StartDate, value); }
        }

        public TimeSpan? StartTime
        {
            get { return GetValue(() => StartTime); }
            set { SetValue(() => StartTime, value); }
        }

        public TimeSpan? Duration
        {
            get { return GetValue(() => Duration); }
            set { SetValue(() => Duration, value); }
        }

        public DateTime CurrentTime
        {
            get { return GetValue(() => CurrentTime); }
            set { SetValue(() => CurrentTime, value); }
        }
    }
}
