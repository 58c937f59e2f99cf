/*
 * Deletes one tenant on the remote service: the id captured at construction and the caller's
 * session key go into a DELETE request built against the system's base URI, and the reply is typed
 * as ServiceCommandResultDto.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using System;
using System.Xml.Serialization;
using System.IO;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteTenantCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int id;

        public DeleteTenantCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // There is no await here: the task from SendAsync is handed straight back, and the
            // cancellation token reaches only that send step.
            return
                 QueryBuilder.Create(system.Uri)
                        .Endpoint("Tenants")
                        .Id(id)
                        .SessionKey(sessionKey)
                        .Delete()
                        .ToQuery()
                        .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
