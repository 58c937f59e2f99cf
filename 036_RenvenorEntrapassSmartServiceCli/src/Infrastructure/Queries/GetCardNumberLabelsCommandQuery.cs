/*
 * Gets the card number labels by sending a GET with only the session key to CardNumberLabels and
 * reading the result into a CardNumberLabelsDto; the class keeps no state.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardNumberLabelsCommandQuery : ICommandQuery<CardNumberLabelsDto>
    {
        public GetCardNumberLabelsCommandQuery()
        {
        }

        /// <summary>
        /// Nothing from the instance is used, so every call builds the same request for a given
        /// system and key.
        /// </summary>
        public Task<CardNumberLabelsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardNumberLabels")
                                    .SessionKey(sessionKey)

                                    .Get().ToQuery().SendAsync<CardNumberLabelsDto>(cancellationToken);
        }
    }
}
