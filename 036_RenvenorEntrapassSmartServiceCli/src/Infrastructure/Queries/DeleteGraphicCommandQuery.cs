/*
 * Deletes one graphic by sending a DELETE with the integer id placed in the path after "Graphics".
 * The answer is read as a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteGraphicCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int id;

        public DeleteGraphicCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The id goes into the path via Id rather than as a URL parameter, unlike the
            // controller command queries.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Graphics").Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
