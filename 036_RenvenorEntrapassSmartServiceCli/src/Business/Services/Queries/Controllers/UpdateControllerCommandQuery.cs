/*
 * Sends changes to an existing controller. The whole ControllerDto goes as the XML body through
 * PutXml to Controllers, with controller.Id as the path id, and the reply is read as a
 * ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    public class UpdateControllerCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly ControllerDto controller;

        public UpdateControllerCommandQuery(ISystemBase system, ControllerDto controller) 
        {
            this.system = system;
            this.controller = controller;
        }

        /// <summary>
        /// controller.Id is read when this runs, so the latest Id on the dto decides the target; a
        /// null controller throws NullReferenceException here before the request is sent.
        /// </summary>
        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Controllers")
                .Id(controller.Id)
                .UrlParameter("sdkey", sessionKey)
                .PutXml(controller)
                .ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }    
}
