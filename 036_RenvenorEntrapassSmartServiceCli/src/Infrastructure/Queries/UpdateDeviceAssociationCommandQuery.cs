/*
 * Replaces a device association on the service. The DeviceAssociationDto is handed to PutXml as
 * the body of a request to the DeviceAssociations endpoint for the given string id, and the reply
 * is typed as ServiceCommandResultDto.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateDeviceAssociationCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        /// <summary>
        /// The field holds a reference to the caller's DTO, so changes made to that object before
        /// ExecuteAsync runs are part of what gets sent.
        /// </summary>
        private readonly DeviceAssociationDto deviceAssociation;

        public UpdateDeviceAssociationCommandQuery(string id, DeviceAssociationDto deviceAssociation)
        {
            this.id = id;
            this.deviceAssociation = deviceAssociation;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return
                QueryBuilder.Create(system.Uri)
                    .Endpoint("DeviceAssociations")
                    .Id(id)
                    .SessionKey(sessionKey)
                    .PutXml(deviceAssociation)
                    .ToQuery()
                    .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
