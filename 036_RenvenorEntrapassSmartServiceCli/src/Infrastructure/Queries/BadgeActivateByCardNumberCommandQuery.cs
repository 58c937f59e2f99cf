/*
 * Activates the badge of a card picked by its number, sending the number both as the cardNumber
 * URL parameter and as the XML body of the PUT to BadgeActivateByCardNumber.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class BadgeActivateByCardNumberCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string cardNumber;

        public BadgeActivateByCardNumberCommandQuery(string cardNumber)
        {
            this.cardNumber = cardNumber;
        }

        /// <summary>
        /// The same string is passed twice, once to UrlParameter and once to PutXml; the reply is
        /// typed as ServiceCommandResultDto.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("BadgeActivateByCardNumber")
                .SessionKey(sessionKey)
                .UrlParameter("cardNumber", this.cardNumber)
                .PutXml(this.cardNumber)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
