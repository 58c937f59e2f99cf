/*
 * Retrieves the card filter list. The class holds no state of its own, and ExecuteAsync issues a
 * GET to CardFilters with just the session key, deserializing the answer into an
 * ArrayOfSmartLinkDataRowDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardFiltersCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        public GetCardFiltersCommandQuery()
        {
        }

        /// <summary>
        /// The system's Uri supplies the base for the builder; the session key is the only value
        /// attached.
        /// </summary>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardFilters")
                                    .SessionKey(sessionKey)

                                    .Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
