/*
 * Lists the integrations of a gateway. The gateway ID given to the constructor is sent as the
 * "gatewayID" URL parameter on the "Integrations" endpoint, and the typed SendAsync task for
 * IntegrationsDto is returned.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetIntegrationListCommandQuery : ICommandQuery<IntegrationsDto>
    {
        /// <summary>
        /// Held as a string and forwarded unchanged; nothing here checks that it is numeric or
        /// non-null.
        /// </summary>
        private readonly string gatewayID;

        public GetIntegrationListCommandQuery(string gatewayID)
        {
            this.gatewayID = gatewayID;
        }

        public Task<IntegrationsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("Integrations")
                                           .SessionKey(sessionKey)
                                           .UrlParameter("gatewayID", gatewayID)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<IntegrationsDto>(cancellationToken);
        }
    }
}
