/*
 * Sends a PUT with no body to DoorBackToSchedule, carrying the session key and the door id in the
 * URL, and reads the answer as ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Sent like OneTimeAccess: the door id in the query string, no body.
    /// </summary>
    public class DoorBackToScheduleCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public DoorBackToScheduleCommandQuery(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// Each call builds a fresh request from the stored id, so the same instance can be sent
        /// more than once, each time with whatever session key is passed.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("DoorBackToSchedule")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
