/*
 * Updates one controller by sending a ControllerDto as the XML body of a PUT. The request goes to
 * "Controllers" followed by the id, and the reply is read as a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateControllerCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// A string here, although the GET and DELETE queries on the same path take an int.
        /// </summary>
        private readonly string id;
        /// <summary>
        /// Not null-checked here; it is serialized only when ExecuteAsync runs, so its state at
        /// that moment is what gets sent.
        /// </summary>
        private readonly ControllerDto controller;

        public UpdateControllerCommandQuery(string id, ControllerDto controller)
        {
            this.id = id;
            this.controller = controller;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // PutXml both selects the request method and supplies the body, so no separate Put()
            // call is needed.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Controllers").Id(id)
                .SessionKey(sessionKey)
                .PutXml(controller)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
