/*
 * Fetches an operator's space data as raw bytes with a GET on OperatorSpaces that carries the
 * numeric id and the session key. The reply is requested as a byte array rather than as an XML
 * type.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetOperatorSpaceCommandQuery : ICommandQuery<byte[]>
    {
        private readonly int id;

        public GetOperatorSpaceCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<byte[]> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OperatorSpaces")
                .Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<byte[]>(cancellationToken);
        }
    }
}
