/*
 * GETs the ActionSchedulers endpoint with only the session key and hands back the raw Stream.
 * Reading it is left to the caller; ActionSchedulersDto is an XML shape rooted at the same name.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetActionSchedulersCommandQuery : ICommandQuery<Stream>
    {
        public GetActionSchedulersCommandQuery()
        {
        }

        public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)                
                .Endpoint("ActionSchedulers")
                .SessionKey(sessionKey)                
                .Get()
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
