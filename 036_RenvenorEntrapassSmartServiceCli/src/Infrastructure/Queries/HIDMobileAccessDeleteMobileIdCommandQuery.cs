/*
 * Removes a mobile id from an HID card. It sends a DELETE on HIDMobileAccessDeleteMobileId
 * carrying the card id, card number and mobile id as URL parameters plus the session key, and
 * reads the reply as an HIDServiceInformationDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class HIDMobileAccessDeleteMobileIdCommandQuery : ICommandQuery<HIDServiceInformationDto>
    {
        private readonly string cardID;
        private readonly string mobileID;
        private readonly string cardNumber;

        /// <summary>
        /// Callers pass the card number second and the mobile id third, which is not the order the
        /// fields are declared in. All three are plain strings, so swapping two of them still
        /// compiles.
        /// </summary>
        public HIDMobileAccessDeleteMobileIdCommandQuery(string cardID, string cardNumber, string mobileID)
        {
            this.cardID = cardID;
            this.cardNumber = cardNumber;
            this.mobileID = mobileID;
        }

        public Task<HIDServiceInformationDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("HIDMobileAccessDeleteMobileId")
                               .SessionKey(sessionKey)
                               .UrlParameter("cardID", cardID)
                               .UrlParameter("cardNumber", cardNumber)
                               .UrlParameter("mobileID", mobileID)
                               .Delete()
                               .ToQuery()
                               .SendAsync<HIDServiceInformationDto>(cancellationToken);
        }
    }
}
