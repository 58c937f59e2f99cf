/*
 * Builds a command that cancels a badge request for one card number. ExecuteAsync sends that
 * number to the system's cancel endpoint with the caller's session key and returns the service's
 * command result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class BadgeRequestCancelByCardNumberCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string cardNumber;

        public BadgeRequestCancelByCardNumberCommandQuery(string cardNumber)
        {
            this.cardNumber = cardNumber;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The same card number goes to both UrlParameter and PutXml. Only the card number is
            // stored, so the session key comes fresh from each call.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("BadgeRequestCancelByCardNumber")
                .SessionKey(sessionKey)
                .UrlParameter("cardNumber", cardNumber)
                .PutXml(cardNumber)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
