using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Provides extensions methods for <see cref="IEventService"/>.
    /// </summary>
    public static class EventServiceExtensions
    {
        /// <summary>
        /// Search the Event of Entarpass DataBase based on Date Range.
        /// Starts with: history control options, Time range and filter
        /// </summary>
        /// <param name="service">An object implementing <see cref="IEventService"/> interface.</param>
        /// <returns>An object enumeration containing <see cref="EventInfoModel"/> objects.</returns>
        public static Task<IEnumerable<EventInfoModel>> GetListAsync(this IEventService service)
        {
            // Passes the default token, so this overload offers no way to cancel the search. The
            // task is handed back as is, without blocking the caller.
            return service.GetListAsync(default(CancellationToken));
        }

        /// <summary>
        /// Search the Event of Entarpass DataBase based on Date Range.
        /// Starts with: history control options, Time range and filter
        /// </summary>
        /// <param name="service">An object implementing <see cref="IEventService"/> interface.</param>
        /// <returns>An object enumeration containing <see cref="IDictionary{TKey, TValue}"/> objects.</returns>
        public static Task<IEnumerable<IDictionary<string, string>>> GetListAsync_ToDelete(this IEventService service)
        {
            // Forwards with an uncancellable token, so the returned task runs until the service
            // completes it or fails. The result is returned unawaited, so any exception surfaces
            // only when the caller awaits it.
            return service.GetListAsync_ToDelete(default(CancellationToken));
        }

        /// <summary>
        /// Write the specified log information in the event table.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IEventService"/> interface.</param>
        /// <param name="model">model detail of Log Event Info</param>
        public static void Add(this IEventService service, LogEventInfoModel model) => AsyncHelper.RunSync(() => service.AddAsync(model));
    }
}
