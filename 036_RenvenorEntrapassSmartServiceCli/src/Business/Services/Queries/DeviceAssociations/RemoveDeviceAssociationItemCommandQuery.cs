/*
 * Removes one item from a device association: the association id goes in the
 * DeviceAssociationItems path, the item id is sent as the item URL parameter, and a Delete request
 * returns a ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.DeviceAssociations
{
    public class RemoveDeviceAssociationItemCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly int associationId;
        private readonly int itemId;

        public RemoveDeviceAssociationItemCommandQuery(ISystemBase system, int associationId, int itemId)
        {
            this.system = system;
            this.associationId = associationId;
            this.itemId = itemId;
        }

        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.system.Uri)
                .Endpoint("DeviceAssociationItems")
                .Id(associationId)
                .Endpoint(string.Empty)
                .UrlParameter("sdkey", sessionKey)
                .UrlParameter("item", itemId)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
