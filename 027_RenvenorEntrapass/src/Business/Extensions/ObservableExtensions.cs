/*
 * Subscribes to an observable only to log its failure. Every value and the completion are ignored,
 * and an error is passed to Logging.Instance.LogException with the caller's message and critical
 * flag. The returned IDisposable ends the subscription.
 */
using System;

using ApplicationFramework.Logging;
using Renvenor.Entrapass;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Logs;

namespace Renvenor.Entrapass.Business.Extensions
{
    public static class ObservableExtensions
    {
        public static IDisposable SubscribeWithErrorLog<T>(this IObservable<T> instance, 
            string message, params object[] formatParams)
        {
            if(message == null) throw new ArgumentNullException("message");

            return InnerSubscribeWithErrorLog(instance, false, message, formatParams);
        }

        public static IDisposable SubscribeWithErrorLog<T>(this IObservable<T> instance, bool isCritical, string message, 
            params object[] formatParams)
        {
            if (message == null) throw new ArgumentNullException("message");

            return InnerSubscribeWithErrorLog(instance, isCritical, message, formatParams);
        }

        private static IDisposable InnerSubscribeWithErrorLog<T>(this IObservable<T> instance, 
            bool isCritical = false, string message = "", params object[] formatParams)
        {
            if (message == null) throw new ArgumentNullException("message");

            // Because an error handler is supplied, a failing sequence is logged here instead of
            // being rethrown to the subscriber.
            return instance.Subscribe(_ => { },
                ex => Logging.Instance.LogException(ex, isCritical, message, formatParams));
        }
    }
}
