/*
 * Sends a CardNumberLabelsDto as an XML PUT body to the CardNumberLabels endpoint with the session
 * key; no id is sent, and the returned task yields no value.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetCardNumberLabelsCommandQuery : ICommandQuery
    {
        /// <summary>
        /// Held by reference, so the body reflects the DTO's state when ExecuteAsync is called.
        /// </summary>
        private readonly CardNumberLabelsDto cardNumberLabels;

        public SetCardNumberLabelsCommandQuery(CardNumberLabelsDto cardNumberLabels)
        {
            this.cardNumberLabels = cardNumberLabels;
        }

        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("CardNumberLabels")
                .SessionKey(sessionKey)
                .PutXml(cardNumberLabels)
                .ToQuery()
                .SendAsync(cancellationToken);
        }
    }
}
