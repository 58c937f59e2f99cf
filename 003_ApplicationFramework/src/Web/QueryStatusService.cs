/*
 * Relays exceptions from whoever pushes them to whoever observes them, through one shared subject.
 */
using System;
using System.Reactive.Subjects;

namespace ApplicationFramework.Web
{
    public interface IQueryStatusWatcher
    {
        IObservable<Exception> ObserveError();
    }

    public interface IQueryStatusPusher
    {
        void PushError(Exception exception);
    }

    /// <summary>
    /// Hands the errors that REST queries push to whoever watches them.
    /// </summary>
    public class QueryStatusService : IQueryStatusWatcher, IQueryStatusPusher
    {
        /// <summary>
        /// Synchronize serializes OnNext calls from different threads; a Subject has no replay, so
        /// subscribers see only errors pushed after they subscribe.
        /// </summary>
        private readonly ISubject<Exception> _errors = Subject.Synchronize(new Subject<Exception>());

        public void PushError(Exception exception)
        {
            _errors.OnNext(exception);
        }

        public IObservable<Exception> ObserveError()
        {
            return _errors;
        }
    }
}
