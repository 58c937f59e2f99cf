/*
 * Creates a device association: ExecuteAsync posts the DTO as XML to the DeviceAssociations
 * endpoint on the system's URI, with the session key as sdkey, and returns the IntResult the
 * service sends back.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.DeviceAssociations
{
    public class AddDeviceAssociationCommandQuery : ICommandQuery<IntResult>
    {
        private readonly ISystemBase system;
        private readonly DeviceAssociationDto deviceAssociation;

        public AddDeviceAssociationCommandQuery(ISystemBase system, DeviceAssociationDto deviceAssociation)
        {
            this.system = system;
            this.deviceAssociation = deviceAssociation;
        }

        public Task<IntResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.system.Uri)
                .Endpoint("DeviceAssociations")
                .Id()
                .UrlParameter("sdkey", sessionKey)
                .PostXml(deviceAssociation)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
