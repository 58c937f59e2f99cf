using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Opens a door; the answer is the open body, whose first byte is 1 when the door opened.
    /// </summary>
    public class OpenDoorCommandQuery : ICommandQuery<Stream>
    {
        private readonly int id;

        public OpenDoorCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OpenDoor")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Get()
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
