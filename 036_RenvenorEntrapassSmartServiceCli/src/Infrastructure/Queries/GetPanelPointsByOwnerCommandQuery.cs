/*
 * Lists the panel points of one owner with a GET request. The request is built from the Owners
 * endpoint, the owner id, Panels and then Points. The reply is read into
 * ArrayOfLightComponentOfPanelComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetPanelPointsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        private readonly int id;

        public GetPanelPointsByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The steps match those of the owner group and partition queries, with Points as the
            // last endpoint.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(id)
                .Endpoint("Panels")
                .Endpoint("Points")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
