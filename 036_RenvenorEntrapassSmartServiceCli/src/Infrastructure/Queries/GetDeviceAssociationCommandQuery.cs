/*
 * Fetches one device association by its int id. It sends a GET to the DeviceAssociations endpoint,
 * carrying the session key and built against the system's base URI, and types the reply as
 * DeviceAssociationDto, the same shape the add and update commands send.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDeviceAssociationCommandQuery : ICommandQuery<DeviceAssociationDto>
    {
        /// <summary>
        /// Captured at construction, so each execution fetches the same association.
        /// </summary>
        private readonly int id;

        public GetDeviceAssociationCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<DeviceAssociationDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return
                 QueryBuilder.Create(system.Uri)
                        .Endpoint("DeviceAssociations")
                        .Id(id)
                        .SessionKey(sessionKey)
                        .Get()
                        .ToQuery()
                        .SendAsync<DeviceAssociationDto>(cancellationToken);
        }
    }
}
