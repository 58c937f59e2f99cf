/*
 * Unlocks one door for a limited time: ExecuteAsync sends a PUT to TemporarilyUnlockDoor with the
 * id and delay as URL parameters, passes delay to PutXml as the body as well, and reads the reply
 * as ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class TemporarilyUnlockDoorCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly string delay;

        public TemporarilyUnlockDoorCommandQuery(string id, string delay)
        {
            this.id = id;
            this.delay = delay;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // delay is a string and goes out as given, so any unit or number parsing happens
            // outside this class.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("TemporarilyUnlockDoor")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .UrlParameter("delay", delay)
                .PutXml(delay)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
