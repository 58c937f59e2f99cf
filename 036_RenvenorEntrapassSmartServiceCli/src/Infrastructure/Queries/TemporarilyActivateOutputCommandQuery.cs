/*
 * Asks the service to activate one output for a given delay under the caller's session key,
 * sending the id and delay as URL parameters and returning the ServiceCommandResultDto reply.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class TemporarilyActivateOutputCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        /// <summary>
        /// delay is kept as a string and forwarded as is; no numeric range or format is enforced
        /// here, so an empty or non-numeric value reaches the request unchanged.
        /// </summary>
        private readonly string delay;

        public TemporarilyActivateOutputCommandQuery(string id, string delay)
        {
            this.id = id;
            this.delay = delay;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                            .Endpoint("TemporarilyActivateOutput")
                            .SessionKey(sessionKey)
                            .UrlParameter("id", id)
                            .UrlParameter("delay", delay)
                            .PutXml(delay)
                            .ToQuery()
                            .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
