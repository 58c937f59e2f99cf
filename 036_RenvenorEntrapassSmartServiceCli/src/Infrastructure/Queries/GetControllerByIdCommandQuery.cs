/*
 * Fetches a single controller with a GET to "Controllers" plus the integer id in the path. The
 * reply is read into ControllerDto, which comes from the Business controllers namespace imported
 * below.
 */
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetControllerByIdCommandQuery : ICommandQuery<ControllerDto>
    {
        private readonly int id;

        public GetControllerByIdCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ControllerDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The same path with Delete() is what DeleteControllerCommandQuery sends, so only the
            // method and the result type differ.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Controllers").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ControllerDto>(cancellationToken);
        }
    }
}
