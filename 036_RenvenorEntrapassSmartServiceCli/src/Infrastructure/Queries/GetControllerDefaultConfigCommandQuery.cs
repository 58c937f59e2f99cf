/*
 * Fetches the default configuration of one controller with a GET to "ControllersDefaultConfigs"
 * followed by the integer id. The reply is read as a ControllerDefaultConfigDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetControllerDefaultConfigCommandQuery : ICommandQuery<ControllerDefaultConfigDto>
    {
        private readonly int id;

        public GetControllerDefaultConfigCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ControllerDefaultConfigDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The endpoint name here is plural, unlike "ControllerProperties" used by the
            // properties query.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ControllersDefaultConfigs").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ControllerDefaultConfigDto>(cancellationToken);
        }
    }
}
