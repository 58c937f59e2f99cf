/*
 * Fetches card access groups with a GET on the CardAccessGroups endpoint, scoped by the session
 * key, and returns the rows as ArrayOfSmartLinkDataRowDto.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardHeaderCardAccessGroupsCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        public GetCardHeaderCardAccessGroupsCommandQuery()
        {
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // No filters or URL parameters are added, so every call with the same system and
            // session sends an identical request.
            return QueryBuilder.Create(system.Uri)
               .Endpoint("CardAccessGroups")
               .SessionKey(sessionKey)
               .Get()
               .ToQuery()
               .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }

    }
}
