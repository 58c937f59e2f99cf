/*
 * Reads state rows for one device association. It sends a GET to the DeviceAssociationsStates
 * endpoint with the association id, the session key and a statusID URL parameter, and returns the
 * reply as ArrayOfSmartLinkDataRowDto.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDeviceAssociationStateCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly int id;
        /// <summary>
        /// statusID is passed through unchanged as a URL parameter, and this class does not check
        /// it for null or content.
        /// </summary>
        private readonly string statusID;

        public GetDeviceAssociationStateCommandQuery(int id, string statusID)
        {
            this.id = id;
            this.statusID = statusID;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return
                 QueryBuilder.Create(system.Uri)
                        .Endpoint("DeviceAssociationsStates")
                        .Id(id)
                        .SessionKey(sessionKey)
                        .UrlParameter("statusID", statusID)
                        .Get()
                        .ToQuery()
                        .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
