// Plain stand-in for the video player (the video packages' players, which no file of the first commit
// holds and which are not had here): a control without picture. Asked to play from a time, it starts
// loading and, having no player to load, fails; it never succeeds nor stops a video.
using System;
using System.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Video
{
    /// <summary>
    /// A camera's player in a pane of the video screen.
    /// </summary>
    public class HybridCamera : Control
    {
#pragma warning disable CS0067 // no player: nothing loads, so nothing succeeds or stops
        public event EventHandler LoadingSuccess;

        public event EventHandler VideoStopped;
#pragma warning restore CS0067

        public event EventHandler LoadingStarted;

        public event EventHandler LoadingFailure;

        /// <summary>
        /// Plays the recording from the given time: without a player, the loading fails.
        /// </summary>
        public void SetTimePosition(DateTime time)
        {
            LoadingStarted?.Invoke(this, EventArgs.Empty);
            LoadingFailure?.Invoke(this, EventArgs.Empty);
        }
    }
}
