/*
 * Calls the ReloadControllerModuleFirmware endpoint with a GET for one controller. The controller
 * id is passed as the "ControllerID" URL parameter, not as "id" and not in the path. The reply is
 * returned as an unparsed Stream.
 */
using System.IO;
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ReloadControllerModuleFirmwareCommandQuery : ICommandQuery<Stream>
    {
        private readonly int controllerID;

        public ReloadControllerModuleFirmwareCommandQuery(int controllerID)
        {
            this.controllerID = controllerID;
        }

        public Task<Stream> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The parameter name is case-spelled "ControllerID" here, unlike the lower-case "id"
            // used by the controller command queries.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ReloadControllerModuleFirmware")
                .SessionKey(sessionKey)
                .UrlParameter("ControllerID", controllerID)
                .Get()
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
