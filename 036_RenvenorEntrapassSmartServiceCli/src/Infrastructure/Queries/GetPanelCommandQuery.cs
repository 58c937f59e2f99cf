/*
 * Fetches one panel by its integer id with a GET request to the Panels endpoint. The reply is read
 * into the same PanelDto type that AddPanelCommandQuery posts.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetPanelCommandQuery : ICommandQuery<PanelDto>
    {
        private readonly int id;

        public GetPanelCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<PanelDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The endpoint and id are the same ones DeletePanelCommandQuery uses; only the Get
            // step makes this call a read instead of a delete.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<PanelDto>(cancellationToken);
        }
    }
}
