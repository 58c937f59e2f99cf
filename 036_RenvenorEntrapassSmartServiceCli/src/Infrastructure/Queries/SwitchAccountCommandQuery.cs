/*
 * PUTs an int accountID to the SwitchAccount endpoint with the session key and reads the reply as
 * AccountSettingsDto, the only query here returning account settings.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SwitchAccountCommandQuery : ICommandQuery<AccountSettingsDto>
    {
        private readonly int accountID;

        /// <summary>
        /// No range check is made: zero or negative ids go through unchanged, both as the URL
        /// parameter and as the XML body.
        /// </summary>
        public SwitchAccountCommandQuery(int accountID)
        {
            this.accountID = accountID;
        }

        public Task<AccountSettingsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The account id is sent both as the accountID URL parameter and as an XML body.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("SwitchAccount")
                .SessionKey(sessionKey)
                .UrlParameter("accountID", accountID)
                .PutXml(accountID)
                .ToQuery()
                .SendAsync<AccountSettingsDto>(cancellationToken);
        }
    }
}
