/*
 * Sends a PUT to the InputNoSupervisionTemporarily endpoint for one input. Both id and delay go
 * out as URL parameters, delay is also handed to PutXml as the request body, and the reply is read
 * as a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class InputNoSupervisionTemporarilyCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly string delay;

        public InputNoSupervisionTemporarilyCommandQuery(string id, string delay)
        {
            this.id = id;
            this.delay = delay;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // delay is kept as a string and is never parsed, so no unit, range or format is
            // checked here; the exact text the caller gave reaches both UrlParameter and PutXml.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("InputNoSupervisionTemporarily")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .UrlParameter("delay", delay)
                .PutXml(delay)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
