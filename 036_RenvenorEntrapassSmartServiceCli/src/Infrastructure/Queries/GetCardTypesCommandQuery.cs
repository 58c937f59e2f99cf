/*
 * Returns the card types by issuing a stateless GET to the CardTypes endpoint with the session key
 * and deserializing the answer into an ArrayOfSmartLinkDataRowDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardTypesCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        public GetCardTypesCommandQuery()
        {
        }

        /// <summary>
        /// cancellationToken is passed straight to SendAsync.
        /// </summary>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardTypes")
                                    .SessionKey(sessionKey)

                                    .Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
