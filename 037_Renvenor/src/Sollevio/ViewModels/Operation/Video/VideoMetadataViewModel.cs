/*
 * Holds one camera's playback metadata view state as stored properties: time range, current time,
 * camera name, and metadata split into movement, alarm and other lists. IsSelected is derived from
 * the SelectedVideo stream rather than stored. It reports whether the selected video shows this
 * camera by matching the video's camera description against CameraName. SelectedVideo must be
 * assigned before IsSelected is read, or the Select call fails on null.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Renvenor.Entrapass.Business.Models;
using System.Reactive.Linq;

namespace Renvenor.Entrapass.ViewModels.Operation.Video {
    public class VideoMetadataViewModel : ViewModelBase {
        /// <summary>
        /// A plain public field, not stored through GetValue/SetValue like the properties below.
        /// </summary>
        public PlaybackMetadataForCamera MetadataForCamera;

        public DateTime StartTime {
            get { return GetValue<DateTime>(() => StartTime); }
            set { SetValue(() => StartTime, value); }
        }

        public DateTime EndTime {
            get { return GetValue<DateTime>(() => EndTime); }
            set { SetValue(() => EndTime, value); }
        }

        public DateTime CurrentTime {
            get { return GetValue<DateTime>(() => CurrentTime); }
            set { SetValue(() => CurrentTime, value); }
        }

        public string CameraName {
            get { return GetValue<string>(() => CameraName); }
            set { SetValue(() => CameraName, value); }
        }

        public IEnumerable<PlaybackMetadata> MovementMetadata {
            get { return GetValue<IEnumerable<PlaybackMetadata>>(() => MovementMetadata); }
            set { SetValue(() => MovementMetadata, value); }
        }

        public IEnumerable<PlaybackMetadata> AlarmMetadata {
            get { return GetValue<IEnumerable<PlaybackMetadata>>(() => AlarmMetadata); }
            set { SetValue(() => AlarmMetadata, value); }
        }

        public IEnumerable<PlaybackMetadata> OtherMetadata {
            get { return GetValue<IEnumerable<PlaybackMetadata>>(() => OtherMetadata); }
            set { SetValue(() => OtherMetadata, value); }
        }

        public IObservable<ViewInfoViewModel> SelectedVideo {
            get { return GetValue<IObservable<ViewInfoViewModel>>(() => SelectedVideo); }
            set { SetValue(() => SelectedVideo, value); }
        }

        public IObservable<bool> IsSelected {
            // A selection counts only when the view model and its CameraInfo are non-null and the
            // description equals CameraName exactly (case-sensitive). CameraName is read at each
            // emission, so a later rename changes the results.
            get { return SelectedVideo.Select(vm => vm != null && vm.CameraInfo != null ? vm.CameraInfo.DescriptionCamera == CameraName : false); }
        }

	}
}
