/*
 * Sends a PUT to "EnableDisableMessage" with the session key. The single noMessage string is used
 * twice: as the noMessage URL parameter and as the body given to PutXml. The reply is parsed as
 * ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class EnableDisableMessageCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Kept as a string rather than a bool, so this class performs no conversion or validation
        /// of the value.
        /// </summary>
        private readonly string noMessage;
        public EnableDisableMessageCommandQuery(string noMessage)
        {
            this.noMessage = noMessage;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("EnableDisableMessage")
                               .SessionKey(sessionKey)
                               .UrlParameter("noMessage", noMessage)
                               .PutXml(noMessage)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
