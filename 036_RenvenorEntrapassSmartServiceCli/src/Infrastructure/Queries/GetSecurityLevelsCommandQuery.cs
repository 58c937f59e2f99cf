/*
 * Lists security levels with no arguments. It sends a GET on SecurityLevels carrying only the
 * session key, and returns SendAsync's task typed as ArrayOfLightComponentOfSecurityLevelDto. The
 * class has no fields, so one instance can serve repeated calls.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSecurityLevelsCommandQuery : ICommandQuery<ArrayOfLightComponentOfSecurityLevelDto>
    {
        public Task<ArrayOfLightComponentOfSecurityLevelDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("SecurityLevels")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfSecurityLevelDto>(cancellationToken);
        }
    }
}
