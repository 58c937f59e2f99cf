using System;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the enrollments of new controllers for the whole program (one instance), from the server's event stream
    /// (EventsMonitoringTask); the program's exit disposes it, which ends what it watches.
    /// </summary>
    public sealed class EventWatcherForEnrollment : EventWatcher
    {
        private static readonly Lazy<EventWatcherForEnrollment> instance = new Lazy<EventWatcherForEnrollment>(() => new EventWatcherForEnrollment());

        private EventWatcherForEnrollment()
        {
        }

        public static EventWatcherForEnrollment Instance
        {
            get { return instance.Value; }
        }

        /// <summary>
        /// The number of controllers waiting for enrollment (the enrollment service's GetEnrollmentCount), read after
        /// each poll of the events while a session is open, and handed on when it changes.
        /// </summary>
        public IObservable<int> ObserveEnrollmentCount
        {
            get
            {
                return EventsMonitoringTask.Instance.Events
                    .Where(_ => RenvenorContext.Instance.Operator != Operator.Empty)
                    .SelectMany(_ => ServiceProvider.Instance.Resolve<IEnrollmentService>()
                        .GetEnrollmentCount(RenvenorContext.Instance.Operator.SdKey)
                        .ErrorsAsExceptions()
                        .Catch(Observable.Empty<IRestResponse>()))
                    .OfType<ValueRestResponse<int>>()
                    .Select(count => count.Value)
                    .DistinctUntilChanged();
            }
        }
    }
}
