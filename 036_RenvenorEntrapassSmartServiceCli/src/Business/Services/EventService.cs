/*
 * Reads the session's events and writes new log events through the inherited CommandHandler. Both
 * reads send the same GetEventsAndStayAlive query. One hands back the raw rows as dictionaries
 * keyed by field name, and the other maps them into EventInfoModel items.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using AddLogAndEventCommandQuery = Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Events.AddLogAndEventCommandQuery;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// The events the server has for this session (reading them also keeps the session alive) and
    /// the logging of new ones.
    /// </summary>
    public class EventService : ServiceBase, IEventService
    {
        public EventService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<IEnumerable<IDictionary<string, string>>> GetListAsync_ToDelete(CancellationToken cancellationToken = default(CancellationToken))
            => (await CommandHandler.ExecuteGetAsync(new GetEventsAndStayAliveCommandQuery(), cancellationToken).ConfigureAwait(false)).ToDictionary();

        public async Task<IEnumerable<EventInfoModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<EventInfoModel>>(await CommandHandler.ExecuteGetAsync(new GetEventsAndStayAliveCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The log entry is sent together with the System value of the current SmartService login
        /// options. Its DTO comes from LogEventInfoModelsMap.ToDto rather than from the generic
        /// Map.
        /// </summary>
        public async Task AddAsync(LogEventInfoModel model, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteAsync(new AddLogAndEventCommandQuery(SmartService.LoginOptions.System, LogEventInfoModelsMap.ToDto(model)), cancellationToken).ConfigureAwait(false);
    }
}
