using System;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Business.Video.Playback
{
    /// <summary>
    /// Keeps the players of a playback together: the time they play, the state they are in, the time
    /// asked of them.
    /// </summary>
    public interface IVideoPlaybackSynchronizer
    {
        IObservable<DateTime> ObserveCurrentTime();

        void SetVideoState(VideoState state);

        void SetDesiredTime(DateTime time);
    }
}
