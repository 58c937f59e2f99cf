/*
 * Links a card holder to a tenant by sending a PUT. The chain is built from Cards, the id and
 * LinkToTenant, the session key is attached, and tenantID is put as the XML body. No reply is
 * deserialized, so the caller gets only a Task with no result.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class LinkCardHolderToTenantCommandQuery : ICommandQuery
    {
        /// <summary>
        /// Both id and tenantID are strings here, unlike the int ids of the read queries.
        /// </summary>
        private readonly string id;
        private readonly string tenantID;

        public LinkCardHolderToTenantCommandQuery(string id, string tenantID)
        {
            this.id = id;
            this.tenantID = tenantID;
        }

        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("Cards")
                                    .Id(id).Endpoint("LinkToTenant")
                                    .Id(id)
                                    .SessionKey(sessionKey)

                                    .PutXml(tenantID).ToQuery().SendAsync(cancellationToken);
        }
    }
}
