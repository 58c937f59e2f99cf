/*
 * Narrows a status watcher's error stream to RestException instances. Errors of any other type are
 * filtered out and never reach subscribers.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;

using ApplicationFramework.Web;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Extensions
{
    public static class IQueryStatusWatcherExtensions
    {
        public static IObservable<RestException> ObserveRestError(this IQueryStatusWatcher instance)
        {
            return instance.ObserveError().OfType<RestException>();    
        }
    }
}
