/*
 * Lists the panel component operations that are available for one owner, with a GET request. The
 * request is built from the Owners endpoint, the owner id and then
 * AvailablePanelComponentsOperations, and the reply is read into OperationInfosDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetOperationsPanelComponentByOwnerCommandQuery : ICommandQuery<OperationInfosDto>
    {
        private readonly int id;

        public GetOperationsPanelComponentByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<OperationInfosDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The id names an owner here and not a component, and the step after it picks the
            // operations list.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(id)
                .Endpoint("AvailablePanelComponentsOperations")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<OperationInfosDto>(cancellationToken);
        }
    }
}
