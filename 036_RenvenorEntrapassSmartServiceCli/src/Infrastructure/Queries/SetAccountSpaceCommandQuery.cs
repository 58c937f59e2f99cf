/*
 * PUTs a stream to AccountSpaces for the given id and also sends length as a URL parameter,
 * reading the reply as ServiceCommandResultInfoDto. length is a string that is never compared with
 * the stream here, so keeping them consistent is up to the caller. The stream is held by reference
 * until ExecuteAsync passes it to Put.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetAccountSpaceCommandQuery : ICommandQuery<ServiceCommandResultInfoDto>
    {
        private readonly string id;
        private readonly string length;
        private readonly Stream stream;

        public SetAccountSpaceCommandQuery(string id, string length, Stream stream)
        {
            this.id = id;
            this.length = length;
            this.stream = stream;
        }
        public Task<ServiceCommandResultInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("AccountSpaces")
                .Id(id)
                .SessionKey(sessionKey)
                .UrlParameter("length", length)
                .Put(stream)
                .ToQuery()
                .SendAsync<ServiceCommandResultInfoDto>(cancellationToken);
        }
    }
}
