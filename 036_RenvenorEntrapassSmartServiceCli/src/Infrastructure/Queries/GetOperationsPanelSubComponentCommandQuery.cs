/*
 * Fetches the operations of one panel sub-component with a GET request to the
 * OperationsPanelSubComponents endpoint, using an integer id. The reply is read back as an
 * OperationsPanelSubComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetOperationsPanelSubComponentCommandQuery : ICommandQuery<OperationsPanelSubComponentDto>
    {
        private readonly int id;

        public GetOperationsPanelSubComponentCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<OperationsPanelSubComponentDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The build follows the usual pattern: the system URI, then the endpoint, then the id,
            // then the session key, and then Get before ToQuery and SendAsync.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OperationsPanelSubComponents")
                .Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<OperationsPanelSubComponentDto>(cancellationToken);
        }
    }
}
