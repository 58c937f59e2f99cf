/*
 * Holds an RTSP client, a pane index and a cancellation token for one video pane. Each time the
 * timer fires, it sends an options request through the client and then starts the timer again.
 */
using System.Threading;
using System.Timers;
using RtspClientSharp;

namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    public class GetADFrames
    {
        public RtspClient rtspClient;
        /// <summary>
        /// The interval is 500 * 100 = 50,000 ms, so ticks are 50 seconds apart.
        /// </summary>
        public System.Timers.Timer SearchBoxTimer = new System.Timers.Timer { Interval = 500 * 100 };
        public int PaneIndex { get; set; }
        private CancellationToken CancellationToken;

        public GetADFrames(RtspClient rtspClient, CancellationToken cancellationToken, int paneIndex)
        {
            this.rtspClient = rtspClient;
            CancellationToken = cancellationToken;
            PaneIndex = paneIndex;
        }

        public void AutoSearchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            rtspClient.OptionAsync();
            SearchBoxTimer.Start();
        }
    }
}
