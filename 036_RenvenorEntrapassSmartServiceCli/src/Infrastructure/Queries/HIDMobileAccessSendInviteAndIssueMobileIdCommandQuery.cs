/*
 * Sends an HID mobile-access invitation and issues a mobile id for a card in one PUT on
 * HIDMobileAccessSendInviteAndIssueMobileId. All five constructor strings become URL parameters
 * beside the session key. The container id is also supplied as the XML body, and the reply is read
 * as an HIDServiceInformationDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class HIDMobileAccessSendInviteAndIssueMobileIdCommandQuery : ICommandQuery<HIDServiceInformationDto>
    {
        private readonly string cardID;
        /// <summary>
        /// sendInvite and issueMobileID are strings forwarded as given, with no parsing or default
        /// value applied in this class.
        /// </summary>
        private readonly string sendInvite;
        private readonly string issueMobileID;
        private readonly string partNumber;
        private readonly string containerID;
        public HIDMobileAccessSendInviteAndIssueMobileIdCommandQuery(string cardID, string sendInvite, string issueMobileID, string partNumber, string containerID)
        {
            this.cardID = cardID;
            this.sendInvite = sendInvite;
            this.issueMobileID = issueMobileID;
            this.partNumber = partNumber;
            this.containerID = containerID;
        }

        public Task<HIDServiceInformationDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // PutXml is used instead of a plain Put, so the PUT also carries containerID as its
            // payload and not only as a URL parameter.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("HIDMobileAccessSendInviteAndIssueMobileId")
                               .SessionKey(sessionKey)
                               .UrlParameter("cardID", cardID)
                               .UrlParameter("sendInvite", sendInvite)
                               .UrlParameter("issueMobileID", issueMobileID)
                               .UrlParameter("partNumber", partNumber)
                               .UrlParameter("containerID", containerID)
                               .PutXml(containerID)
                               .ToQuery()
                               .SendAsync<HIDServiceInformationDto>(cancellationToken);
        }
    }
}
