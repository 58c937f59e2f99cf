/*
 * Adds a card by sending the given CardDto as an XML POST to the Cards endpoint under the given
 * id, signed with the caller's session key, and yields the reply typed as IntResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddCardCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly CardDto card;

        public AddCardCommandQuery(string id, CardDto card)
        {
            this.id = id;
            this.card = card;
        }

        /// <summary>
        /// Each call starts a fresh builder from the system's base URI, so the same instance can be
        /// run against any system and session key passed in.
        /// </summary>
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Cards")
                .Id(this.id)
                .SessionKey(sessionKey)
                .PostXml(this.card)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
