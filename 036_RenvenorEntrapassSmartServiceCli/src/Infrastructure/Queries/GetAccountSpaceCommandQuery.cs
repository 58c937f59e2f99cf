/*
 * GETs AccountSpaces for an int id and returns the reply as a byte array rather than a DTO.
 * SetAccountSpaceCommandQuery writes the same endpoint with a stream and a length.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetAccountSpaceCommandQuery : ICommandQuery<byte[]>
    {
        private readonly int id;

        public GetAccountSpaceCommandQuery(int id)
        {
            this.id = id;
        }
        public Task<byte[]> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("AccountSpaces")
                .Id(id)
                .SessionKey(sessionKey)                
                .Get()
                .ToQuery()
                .SendAsync<byte[]>(cancellationToken);
        }
    }
}
