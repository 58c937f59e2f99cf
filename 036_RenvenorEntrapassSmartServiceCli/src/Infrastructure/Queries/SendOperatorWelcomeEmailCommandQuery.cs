/*
 * Sends a PUT to "SendOperatorWelcomeEmail" with the session key, passing operatorID and
 * webWelcomeEmail as URL parameters and webWelcomeEmail again as the XML body. The reply is parsed
 * as ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SendOperatorWelcomeEmailCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Both values stay strings and are not checked here, so a null or empty operatorID or
        /// webWelcomeEmail reaches UrlParameter unchanged.
        /// </summary>
        private readonly string operatorID;
        private readonly string webWelcomeEmail;
        public SendOperatorWelcomeEmailCommandQuery(string operatorID, string webWelcomeEmail)
        {
            this.operatorID = operatorID;
            this.webWelcomeEmail = webWelcomeEmail;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("SendOperatorWelcomeEmail")
                               .SessionKey(sessionKey)
                               .UrlParameter("operatorID", operatorID)
                               .UrlParameter("webWelcomeEmail", webWelcomeEmail)
                               .PutXml(webWelcomeEmail)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
