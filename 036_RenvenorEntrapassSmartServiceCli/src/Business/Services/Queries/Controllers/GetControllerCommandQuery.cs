/*
 * Fetches a single controller as a ControllerDto. It issues a Get to Controllers, with the
 * controller id as the path id and the session key as sdkey.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    public class GetControllerCommandQuery : ICommandQuery<ControllerDto>
    {
        private readonly ISystemBase system;
        private readonly int controllerId;

        public GetControllerCommandQuery(ISystemBase system, int controllerId) 
        {
            this.system = system;
            this.controllerId = controllerId;
        }

        /// <summary>
        /// Uses the same endpoint and id shape as the delete and update controller queries; only
        /// the verb and the expected reply type differ.
        /// </summary>
        public Task<ControllerDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Controllers")
                .Id(controllerId)
                .UrlParameter("sdkey", sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ControllerDto>(cancellationToken);
        }
    }
}
