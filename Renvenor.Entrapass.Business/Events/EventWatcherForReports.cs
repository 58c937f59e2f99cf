using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the reports being built for the whole program (one instance), from the server's event stream
    /// (EventsMonitoringTask, polled while a report wizard listens to WatchedReportsEventRaised); the program's
    /// exit disposes it, which ends what it watches. It holds each report's events as the polls hand them on
    /// (ReportEventsReceived), tells how many a report holds (OnReportBuildingStatus) and raises the report's
    /// state once the report is complete (Ready, the custom report's cue to take its data, then Succeeded, the
    /// quick report's) until the wizard takes its data.
    /// </summary>
    public sealed class EventWatcherForReports : EventWatcher
    {
        private static readonly Lazy<EventWatcherForReports> instance = new Lazy<EventWatcherForReports>(() => new EventWatcherForReports());

        private readonly Dictionary<int, List<EventInfo>> reportData = new Dictionary<int, List<EventInfo>>();
        private readonly HashSet<int> completedReports = new HashSet<int>();
        private EventHandler<WatchedReportRaisedEventArgs> watchedReportsEventRaised;
        private IDisposable polling;

        private EventWatcherForReports()
        {
        }

        public static EventWatcherForReports Instance
        {
            get { return instance.Value; }
        }

        public event EventHandler<WatchedReportRaisedEventArgs> WatchedReportsEventRaised
        {
            add
            {
                lock (reportData)
                {
                    watchedReportsEventRaised += value;
                    polling = polling ?? ObserveEvents.Subscribe(_ => { });
                }
            }
            remove
            {
                lock (reportData)
                {
                    watchedReportsEventRaised -= value;
                    if (watchedReportsEventRaised == null && polling != null)
                    {
                        polling.Dispose();
                        polling = null;
                    }
                }
            }
        }

        public event Action<int, int> OnReportBuildingStatus;

        /// <summary>
        /// A report's events as the stream hands them on; complete when the report's last events came.
        /// </summary>
        public void ReportEventsReceived(int reportId, IEnumerable<EventInfo> events, bool complete)
        {
            int count;
            lock (reportData)
            {
                List<EventInfo> data;
                if (!reportData.TryGetValue(reportId, out data))
                {
                    reportData[reportId] = data = new List<EventInfo>();
                }

                data.AddRange(events);
                count = data.Count;
                if (complete)
                {
                    completedReports.Add(reportId);
                }
            }

            OnReportBuildingStatus?.Invoke(reportId, count);
            RefreshCrawlerStatus();
        }

        /// <summary>
        /// Raises the state of each complete report the watcher still holds: Ready, then Succeeded.
        /// </summary>
        public void RefreshCrawlerStatus()
        {
            List<int> completed;
            lock (reportData)
            {
                completed = completedReports.ToList();
            }

            foreach (var reportId in completed)
            {
                watchedReportsEventRaised?.Invoke(this, new WatchedReportRaisedEventArgs(reportId, ReportReceptionState.Ready));
                watchedReportsEventRaised?.Invoke(this, new WatchedReportRaisedEventArgs(reportId, ReportReceptionState.Succeeded));
            }
        }

        public ICollection<EventInfo> GetReportData(int reportId)
        {
            lock (reportData)
            {
                List<EventInfo> data;
                return reportData.TryGetValue(reportId, out data) ? data.ToList() : new List<EventInfo>();
            }
        }

        public void DeleteReportData(int reportId)
        {
            lock (reportData)
            {
                reportData.Remove(reportId);
                completedReports.Remove(reportId);
            }
        }
    }
}
