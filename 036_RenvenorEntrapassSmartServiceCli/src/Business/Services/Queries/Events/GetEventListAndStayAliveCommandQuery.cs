using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Events
{
    /// <summary>
    ///    Get event list and stay alive command query.
    /// </summary>
    public class GetEventListAndStayAliveCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        ///    System instance.
        /// </summary>
        private readonly ISystemBase system;

        /// <summary>
        ///    Initializes a new instance of the <see cref="GetEventListAndStayAliveCommandQuery" /> class.
        /// </summary>
        public GetEventListAndStayAliveCommandQuery(ISystemBase system)
        {
            // Only the system is kept here. The request has no state of its own beyond the session
            // key passed to ExecuteAsync.
            this.system = system;
        }

        /// <summary>
        ///    Execute query asynchronously.
        /// </summary>
        /// <param name="sessionKey">Token string.</param>
        /// <param name="cancellationToken">Cancel token value.</param>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Each call is a plain GET carrying only the session key. Going by the endpoint name,
            // the same request returns events and also keeps the session alive, so callers poll it
            // repeatedly.
            return this.system.Uri
                .Create()
                .Endpoint("EventsAndStayAlive")
                .UrlParameter("sdkey", sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
