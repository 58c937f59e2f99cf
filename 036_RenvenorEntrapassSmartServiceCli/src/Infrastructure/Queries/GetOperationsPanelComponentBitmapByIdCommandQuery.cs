/*
 * Fetches a bitmap for one panel component type with a GET request. The builder gets the
 * PanelComponentTypes endpoint, then the type id, then a Bitmap endpoint. The reply is read back
 * as a CommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetOperationsPanelComponentBitmapByIdCommandQuery : ICommandQuery<CommandResultDto>
    {
        private readonly int id;

        public GetOperationsPanelComponentBitmapByIdCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<CommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The id comes between the two Endpoint calls, so the order of these calls decides
            // where each part goes in the request.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("PanelComponentTypes")
                .Id(id)
                .Endpoint("Bitmap")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<CommandResultDto>(cancellationToken);
        }
    }
}
