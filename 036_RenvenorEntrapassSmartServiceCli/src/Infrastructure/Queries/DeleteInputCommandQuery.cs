/*
 * Deletes one input by its numeric id. The id given at construction is chained with the Inputs
 * endpoint, the caller's session key and the Delete verb, and the reply is read as a
 * ServiceCommandResultDto.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteInputCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Readonly and set once, so an instance targets the same input every time it runs.
        /// </summary>
        private readonly int id;

        public DeleteInputCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Inputs")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .Delete()
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
