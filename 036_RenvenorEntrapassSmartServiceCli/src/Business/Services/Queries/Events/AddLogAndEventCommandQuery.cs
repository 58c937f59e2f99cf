using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Events
{
    /// <summary>
    ///    Add log and event command query.
    /// </summary>
    public class AddLogAndEventCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        /// <summary>
        ///    System instance.
        /// </summary>
        private readonly ISystemBase system;

        /// <summary>
        ///    Incoming data information.
        /// </summary>
        private readonly LogEventInfoDto dto;

        /// <summary>
        ///    Initializes a new instance of the <see cref="AddLogAndEventCommandQuery" /> class.
        /// </summary>
        public AddLogAndEventCommandQuery(ISystemBase system, LogEventInfoDto dto)
        {
            // The DTO is kept by reference, so changes made to it before ExecuteAsync show up in
            // the posted body.
            this.system = system;
            this.dto = dto;
        }

        /// <summary>
        ///    Execute query asynchronously.
        /// </summary>
        /// <param name="sessionKey">Token string.</param>
        /// <param name="cancellationToken">Cancel token value.</param>
        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Id() is called with no argument, unlike the update and delete queries, which pass
            // the record id. The event identity travels only inside the posted XML body.
            return this.system.Uri
                .Create()
                .Endpoint("LogAndEvents")
                .Id()
                .UrlParameter("sdkey", sessionKey)
                .PostXml(this.dto)
                .ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
