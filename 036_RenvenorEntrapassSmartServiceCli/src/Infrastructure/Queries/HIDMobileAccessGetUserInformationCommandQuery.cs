/*
 * Fetches HID mobile-access user information for a card: a GET on
 * HIDMobileAccessGetUserInformation with the card id and includePartNumbers as URL parameters,
 * plus the session key.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class HIDMobileAccessGetUserInformationCommandQuery : ICommandQuery<Stream>
    {
        private readonly string cardID;
        /// <summary>
        /// Stored as a string, not a bool, and sent exactly as given as a URL parameter.
        /// </summary>
        private readonly string includePartNumbers;

        public HIDMobileAccessGetUserInformationCommandQuery(string cardID, string includePartNumbers)
        {
            this.cardID = cardID;
            this.includePartNumbers = includePartNumbers;
        }

        public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The reply is requested as a raw Stream rather than a DTO, so reading and
            // interpreting the body is left to the caller.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("HIDMobileAccessGetUserInformation")
                               .SessionKey(sessionKey)
                               .UrlParameter("cardID", cardID)
                               .UrlParameter("includePartNumbers", includePartNumbers)
                               .Get()
                               .ToQuery()
                               .SendAsync<Stream>(cancellationToken);
        }
    }
}
