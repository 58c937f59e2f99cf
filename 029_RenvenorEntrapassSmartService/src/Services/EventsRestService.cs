/*
 * Exposes two event operations. Each one builds a query or command against
 * SmartServiceConfig.Endpoint inside a lambda and passes it to RestServiceBase, which maps results
 * and translates REST error responses.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.EntityMapping;
using ApplicationFramework.Web;
using Renvenor.Entrapass.Client.Web.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Queries.Events;
using Renvenor.Entrapass.SmartService.Queries.SystemInfo;
using Renvenor.Entrapass.SmartService.Commands.Events;
using Renvenor.Entrapass.SmartService.Rest;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.SmartService.Services
{
    public class EventsRestService : RestServiceBase, IEventsRestService
    {
        public EventsRestService(IEntityMapperService entityMapperService,
            IQueryStatusPusher queryStatusPusher)
            : base(entityMapperService, queryStatusPusher)
        {
        }

        public Task<SmartlinkEvent[]> GetEventsAndStayAlive(CancellationToken ct, Guid sessionKey)
        {
            // The result type is an array, so this uses the array overload of Query. That means
            // the query's Execute yields SmartLinkDataRowDTO[], and each row is mapped to a
            // SmartlinkEvent.
            return Query<SmartLinkDataRowDTO, SmartlinkEvent>(() => new GetEventsAndStayAliveRestQuery(sessionKey)
                .Execute(ct, SmartServiceConfig.Endpoint));
        }

        public Task LogAndEvents(CancellationToken ct, SmartlinkLogAndEvent log, Guid sessionKey)
        {
            // This mapping runs before Command, outside its try. A failure here is not reported to
            // the query status pusher.
            var dto = EntityMapperService.ConvertBack<LogEventInfoDTO, SmartlinkLogAndEvent>(log);
            return Command(() => new AddLogAndEventsRestCommand(dto, sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }
    }
}
