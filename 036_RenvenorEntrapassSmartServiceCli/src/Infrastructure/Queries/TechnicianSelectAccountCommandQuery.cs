/*
 * Selects an account for a technician by sending accountID both as a URL parameter and as the XML
 * body of a PUT to TechnicianSelectAccount, with the session key, and yields the reply as
 * AccountSettingsDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class TechnicianSelectAccountCommandQuery : ICommandQuery<AccountSettingsDto>
    {
        private readonly int accountID;

        public TechnicianSelectAccountCommandQuery(int accountID)
        {
            this.accountID = accountID;
        }

        /// <summary>
        /// accountID is a non-nullable int, so it is always present in both places, and 0 is sent
        /// as 0.
        /// </summary>
        public Task<AccountSettingsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("TechnicianSelectAccount")
                .SessionKey(sessionKey)
                .UrlParameter("accountID", this.accountID)
                .PutXml(this.accountID)
                .ToQuery()
                .SendAsync<AccountSettingsDto>(cancellationToken);
        }
    }
}
