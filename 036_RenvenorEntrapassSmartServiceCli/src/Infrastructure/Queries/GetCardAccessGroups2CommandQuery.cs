/*
 * Lists card access groups with a GET on the CardAccessGroups endpoint, sent without an id, and
 * returns rows as ArrayOfSmartLinkDataRowDto. It builds the same request as
 * GetCardAccessGroupsCommandQuery.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardAccessGroups2CommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {

        public GetCardAccessGroups2CommandQuery()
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
