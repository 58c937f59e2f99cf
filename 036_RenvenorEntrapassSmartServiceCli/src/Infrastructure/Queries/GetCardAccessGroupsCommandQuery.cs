/*
 * Sends a GET to CardAccessGroups with only the session key, no id, so the reply is a set of rows
 * in ArrayOfSmartLinkDataRowDto rather than one CardAccessGroupDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardAccessGroupsCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {

        public GetCardAccessGroupsCommandQuery()
        {
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("CardAccessGroups")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
