using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Sent like EnableReader: the id and the force flag in the URL, the flag also as the XML body.
    /// </summary>
    public class DisarmDoorCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly string forceSend;

        public DisarmDoorCommandQuery(string id, string forceSend)
        {
            this.id = id;
            this.forceSend = forceSend;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("DisarmDoor")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .UrlParameter("forceSend", forceSend)
                .PutXml(forceSend)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
