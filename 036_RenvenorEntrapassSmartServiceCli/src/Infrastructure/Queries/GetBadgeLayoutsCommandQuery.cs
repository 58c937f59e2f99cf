/*
 * Issues a GET on the BadgeLayouts endpoint with just the session key and returns the rows as
 * ArrayOfSmartLinkDataRowDto. Having no fields, each call builds its request from the system URI
 * and the key alone.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetBadgeLayoutsCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {

        public GetBadgeLayoutsCommandQuery()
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
