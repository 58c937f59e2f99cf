/*
 * Sends a GET to "EmailPassword" with the session key, carrying the email address and
 * languageBypassCode as URL parameters. No body is sent, and the returned task carries no result
 * value.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class EmailPasswordCommandQuery : ICommandQuery
    {
        /// <summary>
        /// Both strings are stored unchanged and handed to UrlParameter in this order, email first,
        /// with no null or format check in this class.
        /// </summary>
        private readonly string email;
        private readonly string languageBypassCode;
        public EmailPasswordCommandQuery(string email, string languageBypassCode)
        {
            this.email = email;
            this.languageBypassCode = languageBypassCode;
        }

        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("EmailPassword")
                               .SessionKey(sessionKey)
                               .UrlParameter("email", email)
                               .UrlParameter("languageBypassCode", languageBypassCode)
                               .Get()
                               .ToQuery()
                               .SendAsync(cancellationToken);
        }
    }
}
