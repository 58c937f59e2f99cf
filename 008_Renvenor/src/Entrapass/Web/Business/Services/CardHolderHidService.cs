/*
 * Forwards a card holder's HID mobile credential operations to the SmartService client's Hid
 * section, one method per client call. Each call is keyed by the card id and awaited with the
 * caller's token.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access a card holder's HID mobile credentials
    /// </summary>
    public class CardHolderHidService
    {
        /// <summary>
        /// The shared client context; only its Hid section is used.
        /// </summary>
        private readonly ISmartServiceContext context;

        public CardHolderHidService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Reads the HID service information for the card.
        /// </summary>
        public async Task<HidServiceInformationModel> GetAsync(int cardId, CancellationToken cancellationToken)
        {
            return await context.Hid.GetAsync(cardId, cancellationToken);
        }

        /// <summary>
        /// Sends the invitation and issues the mobile id in one client call, whereas
        /// SendInvitationAsync only sends the invitation.
        /// </summary>
        public async Task<HidServiceInformationModel> SendInvitationAndIssueMobileIdAsync(int cardId, string partNumber, CancellationToken cancellationToken)
        {
            return await context.Hid.SendInvitationAndIssueMobileIdAsync(cardId, partNumber, cancellationToken);
        }

        public async Task<HidServiceInformationModel> SendInvitationAsync(int cardId, string partNumber, CancellationToken cancellationToken)
        {
            return await context.Hid.SendInvitationAsync(cardId, partNumber, cancellationToken);
        }

        /// <summary>
        /// Passes the part number and container id to the client as given.
        /// </summary>
        public async Task<HidServiceInformationModel> IssueCredentialAsync(int cardId, string partNumber, int containerId, CancellationToken cancellationToken)
        {
            return await context.Hid.IssueCredentialAsync(cardId, partNumber, containerId, cancellationToken);
        }

        /// <summary>
        /// Unlike the other calls it returns only a bool, while DeleteMobileIDAsync returns service
        /// information.
        /// </summary>
        public async Task<bool> DeleteUserAsync(int cardId, int hidUserId, CancellationToken cancellationToken)
        {
            return await context.Hid.DeleteUserAsync(cardId, hidUserId, cancellationToken);
        }

        public async Task<HidServiceInformationModel> DeleteMobileIDAsync(int cardId, string cardNumber, int mobileId, CancellationToken cancellationToken)
        {
            return await context.Hid.DeleteMobileIDAsync(cardId, cardNumber, mobileId, cancellationToken);
        }
    }
}
