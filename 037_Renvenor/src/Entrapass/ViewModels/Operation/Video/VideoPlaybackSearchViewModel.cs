/*
 * Builds a video playback search screen from three child view models and links them at runtime.
 * The playback and date/time children share one subject of search criteria. Once the date/time
 * selection has loaded, the playback view's busy state is copied onto the date/time view. Cancel
 * requests from the date/time view are passed on as a cancel of playback loading.
 */
using System;
using System.ComponentModel;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Operation.Video.VideoPlaybackTabsViewModels;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    public class VideoPlaybackSearchViewModel : ViewModelBase
    {
        /// <summary>
        /// The same subject is passed to both the playback and date/time child view models, so they
        /// share one stream of PlaybackSearchCriteria. It is disposed together with this view
        /// model.
        /// </summary>
        private Subject<PlaybackSearchCriteria> _searchCriteriaSubject;

        public VideoPlaybackSearchViewModel()
        {
            _searchCriteriaSubject = new Subject<PlaybackSearchCriteria>();
            _searchCriteriaSubject.DisposeWith(Disposable);
            SearchResultsViewModel = new SearchResultsViewModel();

            VideoPlaybackViewModel = new VideoPlaybackViewModel(_searchCriteriaSubject);

            // OnDateAndTimeSelectionLoaded is passed as a callback. The busy and cancel wiring
            // below is set up only when the date/time view model invokes it.
            PlaybackDateAndTimeViewModel = new PlaybackDateAndTimeViewModel(_searchCriteriaSubject, OnDateAndTimeSelectionLoaded);

            RegisterChildViewModel(SearchResultsViewModel);
            RegisterChildViewModel(VideoPlaybackViewModel);
            RegisterChildViewModel(PlaybackDateAndTimeViewModel);
        }

        public SearchResultsViewModel SearchResultsViewModel
        {
            get { return GetValue<SearchResultsViewModel>(() => SearchResultsViewModel); }
            set { SetValue(() => SearchResultsViewModel, value); }
        }

        public VideoPlaybackViewModel VideoPlaybackViewModel
        {
            get { return GetValue<VideoPlaybackViewModel>(() => VideoPlaybackViewModel); }
            set { SetValue(() => VideoPlaybackViewModel, value); }
        }

        public PlaybackDateAndTimeViewModel PlaybackDateAndTimeViewModel
        {
            get { return GetValue<PlaybackDateAndTimeViewModel>(() => PlaybackDateAndTimeViewModel); }
            set { SetValue(() => PlaybackDateAndTimeViewModel, value); }
        }

        public VideoTimelineViewModel VideoExportPanelViewModel
        {
            get { return GetValue<VideoTimelineViewModel>(() => VideoExportPanelViewModel); }
            set { SetValue(() => VideoExportPanelViewModel, value); }
        }

        /// <summary>
        ///     Event handler for when and timeselection has been loaded in the UI.  Allows us to coordinate the busyflag between
        /// dateselection control and the video playback control
        /// </summary>
        private void OnDateAndTimeSelectionLoaded(PlaybackDateAndTimeViewModel playbackDateAndTimeViewModel)
        {
            // Takes the first non-null VideoPlaybackViewModel, checking the current value first
            // and then later changes. It then follows that instance's IsBusy, starting from its
            // present value, and copies each value onto PlaybackDateAndTimeViewModel.IsBusy.
            // Because of Take(1), a later replacement of VideoPlaybackViewModel is not followed.
            // Each call of this handler adds another pair of subscriptions.
            this.ObserveProperty(() => VideoPlaybackViewModel).StartWith(VideoPlaybackViewModel)
            .Where(vm => vm != null)
            .Take(1)
            .SelectMany(vm => vm.ObserveProperty(() => vm.IsBusy).StartWith(vm.IsBusy))
            .Where(_ => PlaybackDateAndTimeViewModel != null)
            .Subscribe(playbackViewBusy => PlaybackDateAndTimeViewModel.IsBusy = playbackViewBusy)
            .DisposeWith(Disposable);

            //Hook up cancel behaviors for date selection with video playback
            playbackDateAndTimeViewModel.ObserveCancelRequested
                .Where(_ => VideoPlaybackViewModel != null)
                .Subscribe(_ =>
                {
                    // VideoPlaybackViewModel is read again on each request, so whichever instance
                    // is current gets cancelled. Requests made while it is null are dropped by the
                    // Where above.
                    VideoPlaybackViewModel.CancelLoading();
                })
                .DisposeWith(Disposable);
        }
    }
}
