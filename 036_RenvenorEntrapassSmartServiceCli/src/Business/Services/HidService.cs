/*
 * Manages HID mobile access for a card by sending HIDMobileAccess command queries through the
 * inherited CommandHandler, with card ids and other numbers passed as text. Sending invitations
 * and issuing mobile ids share one private method whose two flags pick the action. Most calls map
 * the server's reply into a HidServiceInformationModel.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// HID mobile access of a card holder: the user, invitations and mobile ids.
    /// </summary>
    public class HidService : ServiceBase, IHidService
    {
        public HidService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<HidServiceInformationModel> GetAsync(int cardId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The reply arrives as a stream. It is deserialized from XML into a
            // HIDServiceInformationDto and mapped, and the using block then disposes the stream.
            using (var stream = await CommandHandler.ExecuteGetAsync(new HIDMobileAccessGetUserInformationCommandQuery(cardId.ToStringInvariant(), "1"), cancellationToken).ConfigureAwait(false))
            {
                return Map<HidServiceInformationModel>(stream.DeserializeXml<HIDServiceInformationDto>());
            }
        }

        /// <summary>
        /// Three public entry points feed SendInviteAndIssueAsync with fixed flags: both true here,
        /// invite only in SendInvitationAsync, and issue only in IssueCredentialAsync.
        /// IssueCredentialAsync is the only one that passes a container id.
        /// </summary>
        public Task<HidServiceInformationModel> SendInvitationAndIssueMobileIdAsync(int cardId, string partNumber, CancellationToken cancellationToken = default(CancellationToken))
            => SendInviteAndIssueAsync(cardId, true, true, partNumber, null, cancellationToken);

        public Task<HidServiceInformationModel> SendInvitationAsync(int cardId, string partNumber, CancellationToken cancellationToken = default(CancellationToken))
            => SendInviteAndIssueAsync(cardId, true, false, partNumber, null, cancellationToken);

        public Task<HidServiceInformationModel> IssueCredentialAsync(int cardId, string partNumber, int containerID, CancellationToken cancellationToken = default(CancellationToken))
            => SendInviteAndIssueAsync(cardId, false, true, partNumber, containerID.ToStringInvariant(), cancellationToken);

        /// <summary>
        /// This delete returns the update path's boolean. DeleteMobileIDAsync below maps its reply
        /// into the information model instead.
        /// </summary>
        public async Task<bool> DeleteUserAsync(int cardId, int hidUserId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new HIDMobileAccessDeleteHIDUserCommandQuery(cardId.ToStringInvariant(), hidUserId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        public async Task<HidServiceInformationModel> DeleteMobileIDAsync(int cardId, string cardNumber, int mobileID, CancellationToken cancellationToken = default(CancellationToken))
            => Map<HidServiceInformationModel>(await CommandHandler.ExecuteUpdateAsync(new HIDMobileAccessDeleteMobileIdCommandQuery(cardId.ToStringInvariant(), cardNumber, mobileID.ToStringInvariant()), cancellationToken).ConfigureAwait(false));

        private async Task<HidServiceInformationModel> SendInviteAndIssueAsync(int cardId, bool sendInvite, bool issueMobileId, string partNumber, string containerId, CancellationToken cancellationToken)
        {
            // Both flags go through ToOneZero before entering the query. containerId is null for
            // the two invitation calls.
            var query = new HIDMobileAccessSendInviteAndIssueMobileIdCommandQuery(cardId.ToStringInvariant(), sendInvite.ToOneZero(), issueMobileId.ToOneZero(), partNumber, containerId);
            return Map<HidServiceInformationModel>(await CommandHandler.ExecuteUpdateAsync(query, cancellationToken).ConfigureAwait(false));
        }
    }
}
