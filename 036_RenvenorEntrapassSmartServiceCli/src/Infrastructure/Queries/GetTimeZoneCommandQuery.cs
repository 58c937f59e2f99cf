/*
 * Lists time zones with no arguments. It sends a GET on TimeZones carrying only the session key,
 * and returns SendAsync's task typed as TimeZonesDto. The class holds no state, so one instance
 * serves any number of calls.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetTimeZoneCommandQuery : ICommandQuery<TimeZonesDto>
    {
        public Task<TimeZonesDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("TimeZones")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<TimeZonesDto>(cancellationToken);
        }
    }
}
