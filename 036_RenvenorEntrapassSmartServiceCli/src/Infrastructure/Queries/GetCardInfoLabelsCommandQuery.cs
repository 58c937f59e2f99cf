/*
 * Reads the card info labels through a parameterless GET to the CardInfoLabels endpoint with the
 * session key; the reply is deserialized into a CardInfoLabelsDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardInfoLabelsCommandQuery : ICommandQuery<CardInfoLabelsDto>
    {
        public GetCardInfoLabelsCommandQuery()
        {
        }

        /// <summary>
        /// The returned CardInfoLabelsDto is the same type that SetCardInfoLabelsCommandQuery puts
        /// to this endpoint name.
        /// </summary>
        public Task<CardInfoLabelsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardInfoLabels")
                                    .SessionKey(sessionKey)

                                    .Get().ToQuery().SendAsync<CardInfoLabelsDto>(cancellationToken);
        }
    }
}
