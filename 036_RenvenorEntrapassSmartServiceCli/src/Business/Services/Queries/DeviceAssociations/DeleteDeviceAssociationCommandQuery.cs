/*
 * Deletes a device association by id: the id goes into the DeviceAssociations path, the session
 * key is added as sdkey, and Delete is chosen before ToQuery builds the request that yields a
 * ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.DeviceAssociations
{
    public class DeleteDeviceAssociationCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly int associationId;

        public DeleteDeviceAssociationCommandQuery(ISystemBase system, int associationId)
        {
            this.system = system;
            this.associationId = associationId;
        }

        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.system.Uri)
                .Endpoint("DeviceAssociations")
                .Id(associationId)
                .UrlParameter("sdkey", sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
