/*
 * Writes card info labels. The CardInfoLabelsDto given at construction is sent as the XML body of
 * a PUT to CardInfoLabels with the session key, and the returned Task carries no result.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetCardInfoLabelsCommandQuery : ICommandQuery
    {
        private readonly CardInfoLabelsDto cardInfoLabels;

        public SetCardInfoLabelsCommandQuery(CardInfoLabelsDto cardInfoLabels)
        {
            this.cardInfoLabels = cardInfoLabels;
        }

        /// <summary>
        /// Uses the non-generic SendAsync, so no response type is requested.
        /// </summary>
        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardInfoLabels")
                                    .SessionKey(sessionKey)

                                    .PutXml(cardInfoLabels).ToQuery().SendAsync(cancellationToken);
        }
    }
}
