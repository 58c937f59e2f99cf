using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Temporarily activates a relay.
    /// </summary>
    public class TemporarilyActivateRelayCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Both values are kept as strings and sent as given, with no parsing or range check here.
        /// </summary>
        private readonly string id;
        private readonly string delay;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemporarilyActivateRelayCommandQuery" /> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="delay">The delay.</param>
        public TemporarilyActivateRelayCommandQuery(string id, string delay)
        {
            this.id = id;
            this.delay = delay;
        }

        /// <summary>
        /// Executes the command query against a system, using the specified session key.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The delay goes as a URL parameter and also as the XML body of the PUT; changing one
            // of them does not change the other.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("TemporarilyActivateRelay")
                .SessionKey(sessionKey)
                .UrlParameter("id", this.id)
                .UrlParameter("delay", this.delay)
                .PutXml(this.delay)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
