/*
 * Sends a PUT to OneTimeAccess that carries the session key and the given id as URL parameters,
 * and returns the service's command result.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class OneTimeAccessCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public OneTimeAccessCommandQuery(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// Unlike the OperatorInfos queries, this query puts the id in a URL parameter named id
        /// rather than passing it to the builder's Id step.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OneTimeAccess")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
