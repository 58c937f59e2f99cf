/*
 * Lists all controllers with a plain GET to "Controllers" and reads the reply as an
 * ArrayOfLightComponentOfControllerDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetControllersCommandQuery : ICommandQuery<ArrayOfLightComponentOfControllerDto>
    {
        /// <summary>
        /// Holds no state and has no constructor arguments, so one instance can be executed
        /// repeatedly against different systems or sessions.
        /// </summary>
        public Task<ArrayOfLightComponentOfControllerDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Controllers")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfControllerDto>(cancellationToken);
        }
    }
}
