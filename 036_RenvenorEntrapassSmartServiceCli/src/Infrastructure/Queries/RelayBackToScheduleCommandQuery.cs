using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Sends the relay back to schedule command query
    /// </summary>
    public class RelayBackToScheduleCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Passed to the server as text without being parsed or checked here, so its format is up
        /// to the caller.
        /// </summary>
        private readonly string id;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayBackToScheduleCommandQuery"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public RelayBackToScheduleCommandQuery(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// Executes the specified system.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Sends a PUT with no body; the relay id goes as an "id" URL parameter, not as a path
            // segment.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("RelayBackToSchedule")
                .SessionKey(sessionKey)
                .UrlParameter("id", this.id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
