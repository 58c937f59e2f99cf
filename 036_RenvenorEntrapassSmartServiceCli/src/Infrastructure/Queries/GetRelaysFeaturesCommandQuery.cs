using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Gets the relays features.
    /// </summary>
    public class GetRelaysFeaturesCommandQuery : ICommandQuery<RelaysFeaturesDto>
    {
        /// <summary>
        /// Execute the command query against a system, using the specified session key.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task<RelaysFeaturesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Issues a GET to the RelaysFeatures endpoint with no URL parameters; the reply body
            // is read into a RelaysFeaturesDto.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("RelaysFeatures")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<RelaysFeaturesDto>(cancellationToken);
        }
    }
}
