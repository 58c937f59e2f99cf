/*
 * Deletes one controller by id. The request goes to Controllers through Delete, with the id as the
 * path id and the session key as sdkey, and its reply is read as an IntResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    public class DeleteControllerCommandQuery : ICommandQuery<IntResult>
    {
        private readonly ISystemBase system;
        private readonly int controllerId;

        public DeleteControllerCommandQuery(ISystemBase system, int controllerId) 
        {
            this.system = system;
            this.controllerId = controllerId;
        }

        /// <summary>
        /// No local check is made on controllerId, so a 0 or negative id is sent as is.
        /// </summary>
        public Task<IntResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Controllers")
                .Id(controllerId)
                .UrlParameter("sdkey", sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
