/*
 * Sends a PUT with no body that names the card id and then UnlinkToTenant under the Cards
 * endpoint, with the session key; no result value is returned.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UnlinkCardHolderToTenantCommandQuery : ICommandQuery
    {
        private readonly string id;

        public UnlinkCardHolderToTenantCommandQuery(string id)
        {
            this.id = id;
        }

        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Endpoint is called a second time after Id, so this call order puts UnlinkToTenant
            // after the card id.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Cards")
                .Id(id)
                .Endpoint("UnlinkToTenant")
                .SessionKey(sessionKey)
                .Put()
                .ToQuery().SendAsync(cancellationToken);
        }
    }
}
