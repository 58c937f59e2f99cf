/*
 * Updates a card by sending a CardDto as an XML PUT body to the Cards endpoint for the given text
 * id, returning the IntResult the service replies with.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateCardCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        /// <summary>
        /// Held by reference, so the PUT body reflects the DTO's fields at the time ExecuteAsync is
        /// called.
        /// </summary>
        private readonly CardDto card;

        public UpdateCardCommandQuery(string id, CardDto card)
        {
            this.id = id;
            this.card = card;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Cards")
                .Id(id)
                .SessionKey(sessionKey)
                .PutXml(card)
                .ToQuery().SendAsync<IntResult>(cancellationToken);
        }
    }
}
