using System;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// A watched report's new state (Succeeded once all its events are held by the watcher).
    /// </summary>
    public class WatchedReportRaisedEventArgs : EventArgs
    {
        public WatchedReportRaisedEventArgs(int reportId, ReportReceptionState state)
        {
            ReportId = reportId;
            State = state;
        }

        public int ReportId { get; private set; }

        public ReportReceptionState State { get; private set; }
    }
}
