using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Reads the server's event stream for the whole program (one instance) and hands each read to
    /// the watchers: while at least one watcher listens, the session's events are polled (each poll
    /// answers the events since the session's previous one), then again after the configured delay
    /// (EventsDelayBetweenCallsInSeconds). The events of a report run go to the report watcher instead
    /// (HandOnReportEvents). The program's exit disposes it, which ends the polling.
    /// </summary>
    public sealed class EventsMonitoringTask : IDisposable
    {
        private static readonly Lazy<EventsMonitoringTask> instance = new Lazy<EventsMonitoringTask>(() => new EventsMonitoringTask());

        private readonly Subject<Unit> disposed = new Subject<Unit>();
        private readonly IObservable<IList<EventInfo>> events;

        private EventsMonitoringTask()
        {
            // A failed poll (such as an ended session) hands nothing on; the next poll comes after
            // the delay as usual.
            var pause = Observable.Defer(() => Observable.Empty<IList<EventInfo>>()
                .Delay(TimeSpan.FromSeconds(ServerConfig.Get(ServerConfigKeys.EventsDelayBetweenCallsInSeconds, 5))));
            events = Observable.Defer(Poll)
                .SelectMany(HandOnReportEvents)
                .Catch(Observable.Empty<IList<EventInfo>>())
                .Concat(pause)
                .Repeat()
                .TakeUntil(disposed)
                .Publish()
                .RefCount();
        }

        public static EventsMonitoringTask Instance
        {
            get { return instance.Value; }
        }

        /// <summary>
        /// The events of each poll (a poll with none included), for as long as something listens.
        /// </summary>
        public IObservable<IList<EventInfo>> Events
        {
            get { return events; }
        }

        /// <summary>
        /// One poll of the session's events (the event service): those queued since the session's
        /// previous poll. No session (no operator logged in) reads none.
        /// </summary>
        public IObservable<IList<EventInfo>> Poll()
        {
            var context = RenvenorContext.Instance;
            if (context.Operator == Operator.Empty)
            {
                return Observable.Return<IList<EventInfo>>(new List<EventInfo>());
            }

            return ServiceProvider.Instance.Resolve<IEventsService>().GetEvents(context.Operator.SdKey)
                .ErrorsAsExceptions()
                .Select(response => (IList<EventInfo>)((ArrayOfSmartLinkDataRowDTO)response).Items.Select(row => new EventInfo(row)).ToList());
        }

        /// <summary>
        /// A poll's events of a report run (their source, SRC, is the report's id, which names the report as its
        /// tag) go to the report watcher, complete once it holds as many as the report's state counts (the
        /// report service's GetReportState); the site's events (source 0) are handed on.
        /// </summary>
        private static IObservable<IList<EventInfo>> HandOnReportEvents(IList<EventInfo> polled)
        {
            var watcher = EventWatcherForReports.Instance;
            return polled.Where(e => e.Source != 0).GroupBy(e => e.Source).ToObservable()
                .SelectMany(report => ServiceProvider.Instance.Resolve<IReportService>()
                    .GetReportState(RenvenorContext.Instance.Operator.SdKey, report.Key.ToString())
                    .ErrorsAsExceptions()
                    .Do(state => watcher.ReportEventsReceived(report.Key, report,
                        watcher.GetReportData(report.Key).Count + report.Count() >= ((ReportStateInfoDTO)state).ReportItem)))
                .ToList()
                .Select(_ => (IList<EventInfo>)polled.Where(e => e.Source == 0).ToList());
        }

        /// <summary>
        /// The server's answer to a report run asked (its id) is handed on first (the wizard takes the id), then the
        /// run's count is asked (the report service's GetReportState): a run with no event, which no poll names, is complete at once
        /// (a poll completes the others, HandOnReportEvents).
        /// </summary>
        internal static IObservable<IRestResponse> HandOnReportRun(IRestResponse asked)
        {
            var run = asked as ValueRestResponse<int>;
            return run == null ? Observable.Return(asked) : Observable.Return(asked).Concat(ServiceProvider.Instance.Resolve<IReportService>()
                .GetReportState(RenvenorContext.Instance.Operator.SdKey, run.Value.ToString())
                .ErrorsAsExceptions()
                .Where(state => ((ReportStateInfoDTO)state).ReportItem == 0)
                .Do(_ => EventWatcherForReports.Instance.ReportEventsReceived(run.Value, new EventInfo[0], true))
                .IgnoreElements());
        }

        public void Dispose()
        {
            disposed.OnNext(Unit.Default);
        }
    }
}
