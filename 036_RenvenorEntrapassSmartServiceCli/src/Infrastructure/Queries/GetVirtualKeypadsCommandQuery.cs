/*
 * Fetches virtual keypads for one integer id. It issues a GET on VirtualKeypads with .Id(id) and
 * the session key, and returns SendAsync's task typed as VirtualKeypadsDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetVirtualKeypadsCommandQuery : ICommandQuery<VirtualKeypadsDto>
    {
        private readonly int id;

        public GetVirtualKeypadsCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<VirtualKeypadsDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The result type is the plural VirtualKeypadsDto, even though a single id is placed
            // on the path.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("VirtualKeypads").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<VirtualKeypadsDto>(cancellationToken);
        }
    }
}
