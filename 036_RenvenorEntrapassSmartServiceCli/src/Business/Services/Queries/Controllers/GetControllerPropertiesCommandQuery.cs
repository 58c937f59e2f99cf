/*
 * Fetches a ControllerPropertiesDto from ControllerProperties, using ktType rather than a
 * controller id as the path id.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    public class GetControllerPropertiesCommandQuery : ICommandQuery<ControllerPropertiesDto>
    {
        private readonly ISystemBase system;
        /// <summary>
        /// Passed unchanged to Id; no controller id takes part in this request, so the limits
        /// depend only on this value.
        /// </summary>
        private readonly int ktType;

        public GetControllerPropertiesCommandQuery(ISystemBase system, int ktType) 
        {
            this.system = system;
            this.ktType = ktType;
        }

        public Task<ControllerPropertiesDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ControllerProperties")
                .Id(ktType)
                .UrlParameter("sdkey", sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ControllerPropertiesDto>(cancellationToken);
        }
    }    
}
