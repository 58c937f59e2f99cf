/*
 * Sends a GET built from the system's Uri and the session key, with no endpoint or id step, and
 * hands the response back as a raw Stream for the caller to read.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AcknowledgeMessageCommandQuery : ICommandQuery<Stream>
    {
        public AcknowledgeMessageCommandQuery()
        {
        }

        public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)                
                .SessionKey(sessionKey)               
                .Get()
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
