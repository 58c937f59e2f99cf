/*
 * Removes one item from a device association. It sends a DELETE to the DeviceAssociationItems
 * endpoint, with the association id in the Id slot and the item named by an item URL parameter,
 * and returns the service reply as ServiceCommandResultDto.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class RemoveFromDeviceAssociationCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int id;
        private readonly string item;

        public RemoveFromDeviceAssociationCommandQuery(int id, string item)
        {
            this.id = id;
            this.item = item;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The item goes in the URL here, whereas the add-item command sends it as a PUT body.
            return
                QueryBuilder.Create(system.Uri)
                    .Endpoint("DeviceAssociationItems")
                    .Id(id)
                    .SessionKey(sessionKey)
                    .UrlParameter("item", item)
                    .Delete()
                    .ToQuery()
                    .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
