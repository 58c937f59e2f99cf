/*
 * Uploads a stream for one operator under the OperatorSpaces endpoint: the id goes through Id(),
 * length as a URL parameter and the stream as the body of a PUT, with the reply read as
 * ServiceCommandResultInfoDto.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetOperatorSpaceCommandQuery : ICommandQuery<ServiceCommandResultInfoDto>
    {
        private readonly string id;
        private readonly string length;
        private readonly Stream stream;

        public SetOperatorSpaceCommandQuery(string id, string length, Stream stream)
        {
            this.id = id;
            this.length = length;
            this.stream = stream;
        }


        public Task<ServiceCommandResultInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Unlike the picture upload, which calls Post(stream), this calls Put(stream) and
            // sends no pictureType.
            return
                QueryBuilder.Create(system.Uri)
                            .Endpoint("OperatorSpaces")
                            .Id(id)
                            .SessionKey(sessionKey)
                            .UrlParameter("length", length)
                            .Put(stream)
                            .ToQuery()
                            .SendAsync<ServiceCommandResultInfoDto>(cancellationToken);
        }

    }
}
