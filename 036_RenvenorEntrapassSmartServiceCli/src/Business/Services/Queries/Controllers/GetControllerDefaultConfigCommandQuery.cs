/*
 * Reads the default configuration for a controller from ControllersDefaultConfigs, keyed by
 * controllerId, into a ControllerDefaultConfigDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    public class GetControllerDefaultConfigCommandQuery : ICommandQuery<ControllerDefaultConfigDto>
    {
        private readonly ISystemBase system;
        private readonly int controllerId;

        public GetControllerDefaultConfigCommandQuery(ISystemBase system, int controllerId) 
        {
            this.system = system;
            this.controllerId = controllerId;
        }

        /// <summary>
        /// Each call builds a fresh request from system.Uri, so a change to the system's Uri
        /// between calls takes effect on the next execution.
        /// </summary>
        public Task<ControllerDefaultConfigDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ControllersDefaultConfigs")
                .Id(controllerId)
                .UrlParameter("sdkey", sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ControllerDefaultConfigDto>(cancellationToken);
        }
    }    
}
