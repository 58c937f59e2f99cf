/*
 * Requests the list of panel component operations: a GET on the single
 * ListOperationsPanelComponents segment with the session key, read back as an
 * OperationsPanelComponentsDto wrapping the individual operation entries.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class ListOperationsPanelComponentsCommandQuery : ICommandQuery<OperationsPanelComponentsDto>
    {
        public ListOperationsPanelComponentsCommandQuery()
        {
        }

        public Task<OperationsPanelComponentsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ListOperationsPanelComponents")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<OperationsPanelComponentsDto>(cancellationToken);
        }
    }
}
