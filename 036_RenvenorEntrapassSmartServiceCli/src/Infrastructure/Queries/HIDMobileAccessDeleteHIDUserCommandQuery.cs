/*
 * Asks the service to delete an HID mobile-access user. It sends a DELETE on
 * HIDMobileAccessDeleteHIDUser with the card id and HID user id as URL parameters next to the
 * session key, and reads the reply as a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class HIDMobileAccessDeleteHIDUserCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Both ids are stored as strings and passed through unchanged; this class does not check
        /// null or empty values.
        /// </summary>
        private readonly string cardID;
        private readonly string HIDUserID;

        public HIDMobileAccessDeleteHIDUserCommandQuery(string cardID, string HIDUserID)
        {
            this.cardID = cardID;
            this.HIDUserID = HIDUserID;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("HIDMobileAccessDeleteHIDUser")
                               .SessionKey(sessionKey)
                               .UrlParameter("cardID", cardID)
                               .UrlParameter("HIDUserID", HIDUserID)
                               .Delete()
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
