/*
 * Fetches one site by integer id with a Get on the Sites endpoint and the session key, yielding a
 * full SiteDto rather than a light component.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSiteByIdCommandQuery : ICommandQuery<SiteDto>
    {
        private readonly int id;

        public GetSiteByIdCommandQuery(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// AddSiteCommandQuery posts this same SiteDto type to the Sites endpoint.
        /// </summary>
        public Task<SiteDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Sites")
                .Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<SiteDto>(cancellationToken);
        }
    }
}
