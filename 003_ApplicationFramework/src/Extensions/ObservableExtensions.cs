/*
 * Rx operator helpers: filters on booleans and default values, and task-based first-value helpers.
 * SelectManyDisposePrevious drops the previous inner sequence whenever a new source value arrives.
 * The remaining helpers subscribe only to errors, optionally logging them through
 * Logging.Instance. The task overloads of SelectManyDisposePrevious wrap each call in
 * Observable.FromAsync and funnel into the core overload, which owns the inner subscription and
 * decides when the output completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Concurrency;
using ApplicationFramework.Entity;

namespace ApplicationFramework.Extensions
{
	public static class ObservableExtensions
    {
        public static IObservable<bool> WhereTrue(this IObservable<bool> instance)
        {
            return instance.Where(value => value);
        }

        public static IObservable<bool> WhereFalse(this IObservable<bool> instance)
        {
            return instance.Where(value => !value);
        }

        public static IObservable<T> WhereNull<T>(this IObservable<T> instance)
        {
            // Compares with default(T), so value types pass their zero too: an IObservable<int>
            // lets 0 through, and one of bool lets false through.
            return instance.Where(value => EqualityComparer<T>.Default.Equals(value, default(T)));
        }

        public static IObservable<T> WhereNotNull<T>(this IObservable<T> instance)
        {
            return instance.Where(value => !EqualityComparer<T>.Default.Equals(value, default(T)));
        }

        public static IObservable<Unit> SelectUnit<T>(this IObservable<T> instance)
        {
            return instance.Select(_ => Unit.Default);
        }

        public static IObservable<Unit> StartWithUnit(this IObservable<Unit> instance)
        {
            return instance.StartWith(Unit.Default);
        }

        /// <summary>
        /// An empty source yields defaultValueOnEmpty instead of failing; cancelling ct cancels the
        /// task and drops the subscription.
        /// </summary>
        public static Task<T> FirstOrDefaultAsync<T>(this IObservable<T> source, CancellationToken ct, T defaultValueOnEmpty = default(T))
        {
            return source.DefaultIfEmpty(defaultValueOnEmpty).FirstAsync().ToTask(ct);
        }

        public static Task<T> FirstAsync<T>(this IObservable<T> source, CancellationToken ct)
        {
            // Unlike the overload above, an empty source faults the task with
            // InvalidOperationException.
            return source.FirstAsync().ToTask(ct);
        }

        /// <summary>
        /// Use special select operator for ignore result on functions like: SelectManySequencial, SelectManyDisposePrevious, SelectManyUntilSuccess
        /// </summary>
        public static IObservable<T> SelectManyIgnoreResult<T>(this IObservable<T> source, Func<T, CancellationToken, Task> selector)
        {
            // Tasks for different values run concurrently and each value is re-emitted when its
            // task finishes, so output order can differ from input order. A faulted task ends the
            // sequence with its error.
            return source.SelectMany(async (val, token) =>
            {
                await selector(val, token);
                return val;
            });
        }

        /// <summary>
        /// Gets the previous value from an observable.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <typeparam name="TResult">The result type.</typeparam>
        /// <param name="source">The source to gather last value from.</param>
        /// <param name="selector">The selector containing the previous and current value.</param>
        /// <returns>An observable sequence containing the results of \a selector.</returns>
        public static IObservable<TResult> SelectWithPreviousValue<T, TResult>(this IObservable<T> source, Func<T, T, TResult> selector)
        {
            // previousValue lives in this closure rather than per subscription, so all subscribers
            // share and update it; for ints 1, 2, 3 the selector gets (0,1), (1,2), (2,3).
            var previousValue = default(T);

            return source.Select(currentVal =>
            {
                var wasPreviousValue = previousValue;
                previousValue = currentVal;

                return selector(wasPreviousValue, currentVal);
            });
        }

        /// <summary>Projects each element of an observable sequence into a new sequence of observable sequences by incorporating the element's index and then transforms an observable sequence of observable sequences into an observable sequence producing values only from the most recent observable sequence.</summary>   
        /// <typeparam name="TSource">The type of the elements in the source sequence.</typeparam>
        /// <typeparam name="TResult">The type of the elements in the projected observable sequences.</typeparam>
        /// <param name="selector">A transform function to apply to each element; the second parameter of the function represents the index of the source element.</param>
        /// <returns>An observable sequence that contains the elements of the sequence produced by the most recent projected observable sequence.</returns>
        public static IObservable<TResult> SelectManyDisposePrevious<TSource, TResult>(this IObservable<TSource> source, Func<TSource, IObservable<TResult>> selector)
        {
            // Everything below is created per subscriber: serialDisposable holds the current inner
            // subscription, and gate guards the two flags so OnCompleted is sent only once both
            // the source and the latest inner sequence have finished.
            return Observable.Create<TResult>(observer =>
            {
                var serialDisposable = new SerialDisposable();

                var gate = new object();
                var isWorking = false;
                var isCompleted = false;

                var subscription = source.Subscribe(next =>
                {
                    isWorking = true;
                    // Clearing first disposes the previous inner subscription before selector
                    // runs, so its work (for the token overloads, via cancellation) stops before
                    // the next starts; a disposed inner never reaches its completion callback.
                    serialDisposable.Disposable = null;
                    // Inner values and errors go straight to the observer, so an inner error ends
                    // the whole output.
                    serialDisposable.Disposable = selector(next).Subscribe(observer.OnNext, observer.OnError, () =>
                    {
                        lock (gate)
                        {
                            isWorking = false;
                            if (isCompleted)
                                observer.OnCompleted();
                        }
                    });
                }, observer.OnError, () => {
                    // If an inner sequence is still running, completion is left to its callback;
                    // example: the source emits A then completes while A's inner runs, so the
                    // output completes only when A's inner does.
                    lock (gate)
                    {
                        isCompleted = true;
                        if (!isWorking)
                            observer.OnCompleted();
                    }
                });

                // Disposing tears down both the source subscription and the current inner one.
                return new CompositeDisposable(subscription, serialDisposable).Dispose;
            });
        }

        /// <subdoc>
        /// <see cref="SelectManyDisposePrevious{TSource,TResult}(System.IObservable{TSource},System.Func{TSource,System.Threading.CancellationToken,System.Threading.Tasks.Task{TResult}},System.Reactive.Concurrency.IScheduler)" />
        /// </subdoc>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static IObservable<TResult> SelectManyDisposePrevious<TSource, TResult>(this IObservable<TSource> source, Func<TSource, Task<TResult>> selector)
        {
            // The task gets no token, so disposing its inner subscription drops the result but
            // cannot stop the task.
            return source.SelectManyDisposePrevious(v => Observable.FromAsync(() => selector(v)));
        }

        /// <summary>
        /// A wrapper around SelectManyDisposePrevious. Uses FromAsync instead of ToAsync. According to documentation FromAsync provides better cancellation support.
        /// <br />Internally the whole sequence is wrapped into SubscribeOn to prevent blocking of source thread.
        /// </summary>
        /// <param name="source">Source sequence.</param>
        /// <param name="selector">Task producing function.</param>
        /// <param name="scheduler">Scheduler to run FromAsync particular sequence.</param>
        /// <returns>Could be run on particular scheduler.</returns>
        public static IObservable<TResult> SelectManyDisposePrevious<TSource, TResult>(this IObservable<TSource> source, Func<TSource, CancellationToken, Task<TResult>> selector, IScheduler scheduler = null)
        {
            // FromAsync passes a token that is cancelled when the inner subscription is disposed,
            // so a new source value cancels the running call; with a scheduler, each call is
            // subscribed and started on it.
            return source.SelectManyDisposePrevious(v => Observable.FromAsync((CancellationToken ct) => selector.Invoke(v, ct)).MaySubscribeOn(scheduler));
        }

        /// <summary>
        /// A wrapper around SelectManyDisposePrevious. Uses FromAsync instead of ToAsync. According to documentation FromAsync provides better cancellation support.
        /// <br />Internally the whole sequence is wrapped into SubscribeOn to prevent blocking of source thread.
        /// </summary>
        /// <param name="source">Source sequence.</param>
        /// <param name="selector">Task producing function.</param>
        /// <param name="scheduler">Scheduler to run FromAsync particular sequence.</param>
        /// <returns>Could be run on particular scheduler.</returns>
        public static IObservable<Unit> SelectManyDisposePrevious<TSource>(this IObservable<TSource> source, Func<TSource, CancellationToken, Task> selector, IScheduler scheduler = null)
        {
            // Same as above for tasks without a result; each completed call emits Unit.
            return source.SelectManyDisposePrevious(v => Observable.FromAsync((CancellationToken ct) => selector.Invoke(v, ct)).MaySubscribeOn(scheduler));
        }

        /// <summary>
        /// Similar to StartWith, but instead of a constant value it gets the value from prependSelector function, run it and then merges with source
        /// </summary>
        /// <param name="scheduler">Account here that every Out starts with \a prependSelector even if it's selecteed by different subscribers!</param>
        public static IObservable<T> StartWith<T>(this IObservable<T> source, Func<CancellationToken, Task<T>> prependSelector, IScheduler scheduler)
        {
            // Both sequences are subscribed at once, so source values can arrive before the
            // prepended one. FromAsync is cold, so prependSelector runs again for every
            // subscriber. Only its value is moved to scheduler, and this FirstOrDefaultAsync is
            // the Rx operator, not the token overload above.
            return Observable.Merge(
                //first out
                Observable.FromAsync(prependSelector)
                    .ObserveOn(scheduler)
                    .FirstOrDefaultAsync(),

                //second and next async outs
                source);
        }

        /// <summary>
        /// A null scheduler leaves the sequence unchanged.
        /// </summary>
        public static IObservable<T> MaySubscribeOn<T>(this IObservable<T> obs, IScheduler scheduler)
        {
            return scheduler != null ? obs.SubscribeOn(scheduler) : obs;
        }

        public static IDisposable SubscribeWithErrorLog<T>(this IObservable<T> instance, Action<Exception> onError)
        {
            // Values and completion are ignored; only errors reach onError.
            return instance.Subscribe(_ => { }, onError);
        }

        public static IDisposable SubscribeWithErrorLog<T>(this IObservable<T> instance, ApplicationFrameworkLogCategory category, string message, params object[] formatParams)
        {
            // Checked eagerly, so a null message throws here rather than when an error arrives.
            if (message == null) throw new ArgumentNullException("message");
            return instance.InnerSubscribeWithErrorLog(category, false, message, formatParams);
        }

        public static IDisposable SubscribeWithErrorLog<T>(this IObservable<T> instance, ApplicationFrameworkLogCategory category, bool isCritical, string message, params object[] formatParams)
        {
            if (message == null) throw new ArgumentNullException("message");
            return instance.InnerSubscribeWithErrorLog(category, isCritical, message, formatParams);
        }

        private static IDisposable InnerSubscribeWithErrorLog<T>(this IObservable<T> instance, ApplicationFrameworkLogCategory category, bool isCritical = false, string message = "", params object[] formatParams)
        {
            if (message == null) throw new ArgumentNullException("message");
            // Logging.Instance is read when the error occurs, not at subscription, and receives
            // the category, critical flag, message and its format parameters.
            return instance.Subscribe(_ => { }, e => ApplicationFramework.Logging.Logging.Instance.LogException(category, e, isCritical, message, formatParams));
        }
    }
}
