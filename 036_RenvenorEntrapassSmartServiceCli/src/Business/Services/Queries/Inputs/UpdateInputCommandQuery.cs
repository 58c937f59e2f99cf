using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Inputs
{
    /// <summary>
    ///    Update input command.
    /// </summary>
    public class UpdateInputCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        /// <summary>
        ///    System instance.
        /// </summary>
        private readonly ISystemBase system;

        /// <summary>
        ///    Input incoming data.
        /// </summary>
        private readonly InputDto input;

        /// <summary>
        ///    Initializes a new instance of the <see cref="UpdateInputCommandQuery" /> class.
        /// </summary>
        public UpdateInputCommandQuery(ISystemBase system, InputDto input)
        {
            // No null check is made here, so a null system or input only fails later, when
            // ExecuteAsync reads it.
            this.system = system;
            this.input = input;
        }

        /// <summary>
        ///    Execute query asynchronously.
        /// </summary>
        /// <param name="sessionKey">Token string.</param>
        /// <param name="cancellationToken">Cancel token value.</param>
        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // The path id comes from the DTO itself, so the input must carry the Id of the record
            // it replaces. A null input throws NullReferenceException before any request is built.
            // The whole DTO goes in the PUT body.
            return this.system.Uri
                .Create()
                .Endpoint("Inputs")
                .Id(this.input.Id)
                .UrlParameter("sdkey", sessionKey)
                .PutXml(this.input)
                .ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
