/*
 * Requests the panel component types with a GET on the ListPanelComponentTypes segment, carrying
 * the session key, with the reply deserialized as PanelComponentTypesDto and cancellation passed
 * through.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class ListPanelComponentTypesCommandQuery : ICommandQuery<PanelComponentTypesDto>
    {
        public ListPanelComponentTypesCommandQuery()
        {
        }

        public Task<PanelComponentTypesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ListPanelComponentTypes")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<PanelComponentTypesDto>(cancellationToken);
        }
    }
}
