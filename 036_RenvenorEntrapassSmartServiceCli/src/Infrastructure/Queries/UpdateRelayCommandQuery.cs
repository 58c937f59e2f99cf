using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Updates a relay.
    /// </summary>
    public class UpdateRelayCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// The relay is stored by reference, so changes made to it before ExecuteAsync runs are
        /// what gets sent.
        /// </summary>
        private readonly string id;
        private readonly RelayDto relay;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateRelayCommandQuery"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="relay">The relay.</param>
        public UpdateRelayCommandQuery(string id, RelayDto relay)
        {
            this.id = id;
            this.relay = relay;
        }

        /// <summary>
        /// Executes the command query against a system, using the specified session key.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Unlike the other relay commands, the id is added with Id() rather than as an "id"
            // URL parameter. The relay is sent as the XML body, and null members are left out.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Relays")
                .Id(id)
                .SessionKey(sessionKey)
                .PutXml(this.relay)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

    }
}
