/*
 * Lists controllers under the "Undefined" path with a GET and reads them as an
 * ArrayOfLightComponentOfControllerDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetUndefinedControllersCommandQuery : ICommandQuery<ArrayOfLightComponentOfControllerDto>
    {
        public Task<ArrayOfLightComponentOfControllerDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // "Undefined" is chained before "Controllers", reversing the order used for nested
            // paths such as a controller's doors.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Undefined").Endpoint("Controllers")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfControllerDto>(cancellationToken);
        }
    }
}
