/*
 * Declares the asynchronous contract for events: reading the event list and adding a
 * LogEventInfoModel entry, both cancellable.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;

    public interface IEventManager
    {
        /// <summary>
        /// Each event comes back as a string-to-string dictionary rather than a typed model, so
        /// callers read fields by key.
        /// </summary>
        Task<IEnumerable<IDictionary<string, string>>> GetListAsync(CancellationToken cancellationToken);

        Task<bool> AddAsync(LogEventInfoModel model, CancellationToken cancellationToken);
    }
}
