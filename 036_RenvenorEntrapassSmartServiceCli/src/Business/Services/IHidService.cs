/*
 * Async contract for Hid operations tied to a card id. Every call returns a
 * HidServiceInformationModel except DeleteUserAsync, which returns a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IHidService
    {
        Task<HidServiceInformationModel> GetAsync(int cardId, CancellationToken cancellationToken = default(CancellationToken));

        Task<HidServiceInformationModel> SendInvitationAndIssueMobileIdAsync(int cardId, string partNumber, CancellationToken cancellationToken = default(CancellationToken));

        Task<HidServiceInformationModel> SendInvitationAsync(int cardId, string partNumber, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// This needs an integer containerID on top of the card id and part number that the
        /// invitation calls take.
        /// </summary>
        Task<HidServiceInformationModel> IssueCredentialAsync(int cardId, string partNumber, int containerID, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteUserAsync(int cardId, int hidUserId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes the card number as a string and the mobile id as an int, alongside the card id.
        /// </summary>
        Task<HidServiceInformationModel> DeleteMobileIDAsync(int cardId, string cardNumber, int mobileID, CancellationToken cancellationToken = default(CancellationToken));
    }
}
