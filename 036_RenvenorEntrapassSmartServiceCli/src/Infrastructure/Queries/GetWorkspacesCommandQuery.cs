/*
 * Lists workspaces with no arguments. It sends a GET on Workspaces with only the session key, and
 * returns SendAsync's task typed as ArrayOfLightComponentOfWorkspaceDto. The class has no fields,
 * so one instance can be reused.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetWorkspacesCommandQuery : ICommandQuery<ArrayOfLightComponentOfWorkspaceDto>
    {
        public Task<ArrayOfLightComponentOfWorkspaceDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Workspaces")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfWorkspaceDto>(cancellationToken);
        }
    }
}
