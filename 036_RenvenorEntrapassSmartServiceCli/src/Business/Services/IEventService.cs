/*
 * Async contract to read events, either raw or as EventInfoModel items, and to add a
 * LogEventInfoModel.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IEventService
    {
        /// <summary>
        /// Each item is a string-to-string map, so callers read fields by key rather than through a
        /// typed model.
        /// </summary>
        Task<IEnumerable<IDictionary<string, string>>> GetListAsync_ToDelete(CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<EventInfoModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task AddAsync(LogEventInfoModel model, CancellationToken cancellationToken = default(CancellationToken));
    }
}
