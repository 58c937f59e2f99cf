/*
 * Gets the tenants for a card holder. The chain names the Cards endpoint, adds the integer id and
 * then a Tenants endpoint, attaches the session key, and sends a GET whose reply is read as an
 * ArrayOfSmartLinkDataRowDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetTenantFromCardHolderCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly int id;

        public GetTenantFromCardHolderCommandQuery(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// No URL parameters follow; the id is the only input taken from the instance.
        /// </summary>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("Cards")
                                    .Id(id).Endpoint("Tenants")
                                    .SessionKey(sessionKey)

                                    .Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
