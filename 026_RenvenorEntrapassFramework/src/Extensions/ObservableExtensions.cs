using System;
using System.Reactive.Linq;
using Indeed.Utils;

namespace Renvenor.Entrapass.Framework.Extensions
{
    public static class ObservableExtensions
    {
        /// <summary>
        /// Each value goes on through one of two continuations, chosen by the condition.
        /// </summary>
        public static IObservable<TResult> SelectManyIf<TSource, TResult>(this IObservable<TSource> source, Func<TSource, bool> condition,
            Func<TSource, IObservable<TResult>> whenTrue, Func<TSource, IObservable<TResult>> whenFalse)
        {
            return source.SelectMany(value => condition(value) ? whenTrue(value) : whenFalse(value));
        }

        /// <summary>
        /// Runs the action on an error, which still goes on to the subscribers.
        /// </summary>
        public static IObservable<T> OnErrorDo<T>(this IObservable<T> source, Action<Exception> onError)
        {
            return source.Do(_ => { }, onError);
        }

        /// <summary>
        /// Runs the action for each value on the UI dispatcher; an error ends the subscription
        /// without being thrown.
        /// </summary>
        public static IDisposable SafeSubscribe<T>(this IObservable<T> source, Action<T> action)
        {
            return source.Subscribe(value => DispatcherHelper.SafeDispatch(() => action(value)), error => { });
        }
    }
}
