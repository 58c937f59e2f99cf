/*
 * Deletes one controller by putting its integer id into the path after "Controllers" on a DELETE
 * request. Unlike most delete queries here, it reads the reply as an IntResult.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteControllerCommandQuery : ICommandQuery<IntResult>
    {
        private readonly int id;

        public DeleteControllerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<IntResult> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // Id(id) follows Endpoint("Controllers"), so the id lands in the path rather than in a
            // URL parameter.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Controllers").Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
