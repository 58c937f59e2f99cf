/*
 * Reads the TimeZones list through a GET on that endpoint with the session key as sdkey, and
 * returns the reply as an ArrayOfTimeZoneDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Systems
{
    public class GetTimeZonesCommandQuery : ICommandQuery<ArrayOfTimeZoneDto>
    {
        private readonly ISystemBase system;
        public GetTimeZonesCommandQuery(ISystemBase system)
        {
            this.system = system;
        }

        public Task<ArrayOfTimeZoneDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // The query is built fresh on each call from system.Uri, so no request state carries
            // over between executions.
            var query = QueryBuilder.Create(system.Uri).Endpoint("TimeZones").UrlParameter("sdkey", sessionKey).Get().ToQuery();
            return query.SendAsync<ArrayOfTimeZoneDto>(cancellationToken);
        }
    }
}
