/*
 * Writes card info labels through the id-qualified form of the endpoint. It sends a PUT to
 * CardInfoLabels, narrowed by the string id, with the session key and the CardInfoLabelsDto as the
 * XML body, and returns a Task with no result.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetCardInfoLabelsDeprecatedCommandQuery : ICommandQuery
    {
        /// <summary>
        /// A string here, whereas most of the other Id() callers in these queries pass an int.
        /// </summary>
        private readonly string id;
        private readonly CardInfoLabelsDto cardInfoLabels;

        public SetCardInfoLabelsDeprecatedCommandQuery(string id, CardInfoLabelsDto cardInfoLabels)
        {
            this.id = id;
            this.cardInfoLabels = cardInfoLabels;
        }

        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardInfoLabels")
                                    .Id(id)
                                    .SessionKey(sessionKey)

                                    .PutXml(cardInfoLabels).ToQuery().SendAsync(cancellationToken);
        }
    }
}
