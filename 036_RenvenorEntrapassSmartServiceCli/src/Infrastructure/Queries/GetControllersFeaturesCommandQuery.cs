/*
 * Lists the features of all controllers with a GET to "ControllersFeatures" with no id. The reply
 * is read as a ControllersFeaturesDto wrapping one entry per controller.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetControllersFeaturesCommandQuery : ICommandQuery<ControllersFeaturesDto>
    {
        /// <summary>
        /// Stateless, so a single instance can be reused for every call.
        /// </summary>
        public Task<ControllersFeaturesDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ControllersFeatures")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ControllersFeaturesDto>(cancellationToken);
        }
    }
}
