using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
    /// <summary>
    ///    Delete door command query class.
    /// </summary>
    public class DeleteDoorCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        /// <summary>
        ///    System instance.
        /// </summary>
        private readonly ISystemBase system;

        /// <summary>
        ///    Door identifier value.
        /// </summary>
        private readonly int doorId;


        /// <summary>
        ///    Initializes a new instance of the <see cref="DeleteDoorCommandQuery" /> class.
        /// </summary>
        public DeleteDoorCommandQuery(ISystemBase system, int doorId)
        {
            // The door id is not validated, so zero or a negative id is sent as it stands.
            this.system = system;
            this.doorId = doorId;
        }

        /// <summary>
        ///    Execute query asynchronously.
        /// </summary>
        /// <param name="sessionKey">Token string.</param>
        /// <param name="cancellationToken">Cancel token.</param>
        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Sends an HTTP DELETE to Doors/{doorId}, with the session key as a query parameter.
            // No body is sent, and the outcome comes back only as a ServiceCommandResult.
            return this.system.Uri
                .Create()
                .Endpoint("Doors")
                .Id(this.doorId)
                .UrlParameter("sdkey", sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
