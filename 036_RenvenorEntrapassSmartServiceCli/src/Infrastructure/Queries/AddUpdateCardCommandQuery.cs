/*
 * Sends a card to the ImportCards endpoint as an XML PUT under the given id with the caller's
 * session key and yields an IntResult; only the endpoint and the verb differ from the Cards POST
 * query.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddUpdateCardCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly CardDto card;

        public AddUpdateCardCommandQuery(string id, CardDto card)
        {
            this.id = id;
            this.card = card;
        }

        /// <summary>
        /// The id is set through Id() and the card is the request body; both are fixed when the
        /// query is constructed.
        /// </summary>
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ImportCards")
                .Id(this.id)
                .SessionKey(sessionKey)
                .PutXml(this.card)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
