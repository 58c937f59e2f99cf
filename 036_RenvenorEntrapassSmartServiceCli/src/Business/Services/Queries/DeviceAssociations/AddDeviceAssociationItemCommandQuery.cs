/*
 * Attaches one item to an existing device association: the association id goes into the
 * DeviceAssociationItems path, and the item id, as text, becomes the XML body of a PutXml request
 * that returns a ServiceCommandResult.
 */
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.DeviceAssociations
{
    public class AddDeviceAssociationItemCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly int associationId;
        private readonly int itemId;

        public AddDeviceAssociationItemCommandQuery(ISystemBase system, int associationId, int itemId)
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
                .UrlParameter("sdkey", sessionKey)
                .PutXml(itemId.ToString(CultureInfo.InvariantCulture))
                .ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
