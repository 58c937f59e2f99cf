/*
 * Fetches the complete card info list with a GET on the AllCardInfoList endpoint that carries only
 * the session key, and returns it as AllCardInfoListDto. The class has no fields, so one instance
 * can serve any number of calls.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetAllCardInfoListCommandQuery : ICommandQuery<AllCardInfoListDto>
    {

        public GetAllCardInfoListCommandQuery()
        {
        }

        public Task<AllCardInfoListDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("AllCardInfoList")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<AllCardInfoListDto>(cancellationToken);
        }
    }
}
