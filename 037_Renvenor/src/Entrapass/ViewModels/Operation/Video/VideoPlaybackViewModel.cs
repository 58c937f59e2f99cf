using System;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    /// <summary>
    /// The playback pane: it takes each period that the date and time selection asks for, which the
    /// cameras' players then play; a cancel stops waiting for them to load.
    /// </summary>
    public class VideoPlaybackViewModel : ViewModelBase
    {
        public VideoPlaybackViewModel(IObservable<PlaybackSearchCriteria> searchCriteria)
        {
            searchCriteria.Subscribe(criteria => SearchCriteria = criteria).DisposeWith(Disposable);
        }

        /// <summary>
        /// The period being played; null until a search is started.
        /// </summary>
        public PlaybackSearchCriteria SearchCriteria
        {
            get { return GetValue(() => SearchCriteria); }
            set { SetValue(() => SearchCriteria, value); }
        }

        public void CancelLoading()
        {
            IsBusy = false;
        }
    }
}
