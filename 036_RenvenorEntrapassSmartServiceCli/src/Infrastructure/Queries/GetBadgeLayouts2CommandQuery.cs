/*
 * Fetches badge layouts with a GET on the BadgeLayouts endpoint and returns the rows as
 * ArrayOfSmartLinkDataRowDto. The request is built exactly like GetBadgeLayoutsCommandQuery's, and
 * no state is kept between calls.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetBadgeLayouts2CommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {

        public GetBadgeLayouts2CommandQuery()
        {
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("BadgeLayouts")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
