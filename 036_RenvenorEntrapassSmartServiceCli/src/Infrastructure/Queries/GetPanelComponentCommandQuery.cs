/*
 * Fetches one panel component by its integer id with a GET request to the PanelComponents
 * endpoint. The reply is read into the same PanelComponentDto type that
 * AddPanelComponentCommandQuery posts.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    ///     Get an access panel component by id
    /// </summary>
    public class GetPanelComponentCommandQuery : ICommandQuery<PanelComponentDto>
    {
        private readonly int id;

        public GetPanelComponentCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<PanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The endpoint and id are the same ones DeletePanelComponentCommandQuery uses, and the
            // Get step makes this call a read.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("PanelComponents")
                .Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<PanelComponentDto>(cancellationToken);
        }
    }
}
