/*
 * Adds a controller under a site: ExecuteAsync builds one request from the system's base URI, the
 * Controllers endpoint and siteId, posts the DTO as XML and reads back an IntResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    public class AddControllerCommandQuery : ICommandQuery<IntResult>
    {
        private readonly ISystemBase system;
        private readonly ControllerDto controller;
        private readonly int siteId;

        public AddControllerCommandQuery(ISystemBase system, ControllerDto controller, int siteId)
        {
            this.system = system;
            this.controller = controller;
            this.siteId = siteId;
        }
        /// <summary>
        /// The session key is passed in on each call as the sdkey URL parameter, so the same
        /// instance can be executed again after the session changes.
        /// </summary>
        public Task<IntResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.system.Uri)
                .Endpoint("Controllers")
                .Id(siteId)
                .UrlParameter("sdkey", sessionKey)
                .PostXml(controller)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
