using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Resets the power of a reader.
    /// </summary>
    public class ResetReaderPowerCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Sent as given in the "id" URL parameter, with no check here.
        /// </summary>
        private readonly string id;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetReaderPowerCommandQuery" /> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public ResetReaderPowerCommandQuery(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// Executes the command query against a system, using the specified session key.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Sends a PUT with no body and reads the reply into a ServiceCommandResultDto.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("ResetReaderPower")
                .SessionKey(sessionKey)
                .UrlParameter("id", this.id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
