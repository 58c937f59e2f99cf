/*
 * Saves changes to an existing device association: the DTO's own Id picks the DeviceAssociations
 * path, and the whole DTO is sent as the XML body of PutXml, returning a ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.DeviceAssociations
{
    public class UpdateDeviceAssociationCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly DeviceAssociationDto deviceAssociation;

        public UpdateDeviceAssociationCommandQuery(ISystemBase system, DeviceAssociationDto deviceAssociation)
        {
            this.system = system;
            this.deviceAssociation = deviceAssociation;
        }

        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.system.Uri)
                .Endpoint("DeviceAssociations")
                .Id(deviceAssociation.Id)
                .UrlParameter("sdkey", sessionKey)
                .PutXml(deviceAssociation)
                .ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
