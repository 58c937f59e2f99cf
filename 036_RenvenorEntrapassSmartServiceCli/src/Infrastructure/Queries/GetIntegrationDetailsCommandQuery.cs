/*
 * Reads the details of one integration on one gateway. The two integer IDs captured by the
 * constructor become the "gatewayID" and "integrationID" URL parameters on the
 * "IntegrationDetails" endpoint. The session key is supplied on each call, and the SendAsync task
 * is returned typed as IntegrationDetailsDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetIntegrationDetailsCommandQuery : ICommandQuery<IntegrationDetailsDto>
    {
        private readonly int gatewayID;
        private readonly int integrationID;

        public GetIntegrationDetailsCommandQuery(int gatewayID, int integrationID)
        {
            this.gatewayID = gatewayID;
            this.integrationID = integrationID;
        }

        public Task<IntegrationDetailsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Both IDs go in as URL parameters rather than through Id(), and their key strings are
            // what the request carries.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("IntegrationDetails")
                                           .SessionKey(sessionKey)
                                           .UrlParameter("gatewayID", gatewayID)
                                           .UrlParameter("integrationID", integrationID)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<IntegrationDetailsDto>(cancellationToken);
        }
    }
}
