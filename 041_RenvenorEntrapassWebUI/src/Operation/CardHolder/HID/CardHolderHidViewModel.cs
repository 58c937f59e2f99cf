/*
 * Holds the state of a card holder's HID mobile access page. It loads the HID service record for
 * the card's id and exposes part numbers, invitations, credential containers and user information
 * straight from that record. For each mobile credential it builds a row model with its own delete
 * button. Actions such as sending an invitation, issuing credentials, deleting a mobile ID or
 * deleting the HID user go through ApplicationContext.HidService. Afterwards the record is fetched
 * again where needed, the rows are rebuilt and the visibility flags are recomputed. Every section
 * stays hidden and user deletion stays disabled until the first load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid;
using Renvenor.Entrapass.Web;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.HID
{
    internal class CardHolderHidViewModel : ViewModelBase
    {
        private readonly CardModel cardModel;
        /// <summary>
        /// Null until the first GetHidAsync returns, so every getter that reads it yields null
        /// before then.
        /// </summary>
        private HidServiceInformationModel hidMobileAccessModel;

        /// <summary>
        /// Everything starts hidden, with no selections and user deletion disabled; only
        /// LoadDataAsync or an action turns sections on.
        /// </summary>
        internal CardHolderHidViewModel(CardModel model)
        {
            DeleteHidUserEnabled = false;
            SelecetedPartNumber = null;
            SelectedCredentialContainer = null;
            SelectedInvitation = null;
            SelectedMobileId = null;
            TopVisibility = ENVisibility.Hidden;
            PartNumberBoxesOfCardsVisibility = ENVisibility.Hidden;
            InvitationsVisibility = ENVisibility.Hidden;
            CredentialContainersVisibility = ENVisibility.Hidden;
            MobileIdsVisibility = ENVisibility.Hidden;
            this.cardModel = model;
        }

        /// <summary>
        /// Raised once a row's delete button has deleted its mobile ID and MobileIds is rebuilt, so
        /// the view can rebuild its tables.
        /// </summary>
        public event EventHandler MobileIdDeleted;

        public string CardHolderName => cardModel.UserName;
        public int CardHolderId => cardModel.Id;

        public ENVisibility TopVisibility
        {
            get => GetProperty<ENVisibility>();
            private set => SetProperty(value);
        }

        public ENVisibility PartNumberBoxesOfCardsVisibility
        {
            get => GetProperty<ENVisibility>();
            private set => SetProperty(value);
        }
        /// <summary>
        /// These read from whichever record is currently held, so they change whenever
        /// hidMobileAccessModel is reassigned.
        /// </summary>
        public IEnumerable<HidPartNumberModel> PartNumbers => hidMobileAccessModel?.MobileAccess?.PartNumbers;

        public HidPartNumberModel SelecetedPartNumber
        {
            get => GetProperty<HidPartNumberModel>();
            set => SetProperty(value);
        }

        public IEnumerable<HidUserInvitationModel> Invitations => hidMobileAccessModel?.MobileAccess?.UserInformation?.UserInvitations;

        public HidUserInvitationModel SelectedInvitation
        {
            get => GetProperty<HidUserInvitationModel>();
            set => SetProperty(value);
        }

        public ENVisibility InvitationsVisibility
        {
            get => GetProperty<ENVisibility>();
            private set => SetProperty(value);
        }

        public IEnumerable<HidCredentialContainerModel> CredentialContainers => hidMobileAccessModel?.MobileAccess?.UserInformation?.CredentialContainers;

        public HidCredentialContainerModel SelectedCredentialContainer
        {
            get => GetProperty<HidCredentialContainerModel>();
            set => SetProperty(value);
        }

        public ENVisibility CredentialContainersVisibility
        {
            get => GetProperty<ENVisibility>();
            private set => SetProperty(value);
        }

        /// <summary>
        /// A plain auto-property: each rebuild assigns a new list rather than changing the old one,
        /// and the view learns of this after a deletion through MobileIdDeleted.
        /// </summary>
        public IList<HidMobileCredentialViewModel> MobileIds { get; set; }

        public ENVisibility MobileIdsVisibility
        {
            get => GetProperty<ENVisibility>();
            private set => SetProperty(value);
        }

        public bool DeleteHidUserEnabled
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public HidUserInformationModel UserInformation => hidMobileAccessModel?.MobileAccess?.UserInformation;

        public HidMobileCredentialViewModel SelectedMobileId
        {
            get => GetProperty<HidMobileCredentialViewModel>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Steps run in order: fetch the record, rebuild the rows, then recompute the delete flag
        /// and visibility. Only cancellation is swallowed; any other exception propagates to the
        /// caller.
        /// </summary>
        public async Task LoadDataAsync(CancellationToken cancellationToken)
        {
            try
            {
                this.hidMobileAccessModel = await GetHidAsync(this.CardHolderId, cancellationToken);

                // MobileIds is rebuilt here, after a send that also issues a mobile ID and after a
                // mobile ID is deleted.
                this.CreateMobileCredentialViewModels(cancellationToken);

                this.CheckDeleteEnabled();
                this.CheckPageVisibility();
            }
            catch (OperationCanceledException)
            {
                //no handling this is a dispose action
            }
        }

        /// <summary>
        /// If any link from the record down to MobileCredentials is null, MobileIds stays an empty
        /// list. Each button's handler captures its own credential and the token passed in here, so
        /// a later click still uses that token.
        /// </summary>
        public void CreateMobileCredentialViewModels(CancellationToken cancellationToken)
        {
            this.MobileIds = new List<HidMobileCredentialViewModel>();
            this.hidMobileAccessModel?.MobileAccess?.UserInformation?.MobileCredentials?.ForEach(c =>
            {
                var deleteButton = CImageButton.CreateButton<CLabelImageButton>(ButtonActionType.RemoveCard);
                deleteButton.Click += async (args) =>
                {
                    await DeleteMobileIdAsync(c, cancellationToken);
                };
                MobileIds.Add(new HidMobileCredentialViewModel
                {
                    Model = c,
                    Delete = deleteButton
                });
            });
        }

        private async Task RefreshHidMobileAccessModel(CancellationToken cancellationToken)
        {
            this.hidMobileAccessModel = await GetHidAsync(this.CardHolderId, cancellationToken);
        }

        public async Task SendInvitationAndIssueMobileIdAsync(CancellationToken cancellationToken)
        {
            // This does nothing when no part number is selected or none are available; for
            // example, AvailableQty 0 means no service call at all.
            if (this.SelecetedPartNumber != null && this.SelecetedPartNumber.AvailableQty > 0)
            {
                // The record returned by the service is ignored; a fresh GetHidAsync follows, so
                // the rows reflect the server state after issuing.
                await this.SendInvitationAndIssueMobileIdAsync(this.cardModel.Id, this.SelecetedPartNumber.PartNumberName, cancellationToken);

                this.hidMobileAccessModel = await GetHidAsync(this.CardHolderId, cancellationToken);
                this.CreateMobileCredentialViewModels(cancellationToken);
                this.CheckPageVisibility();
                this.CheckDeleteEnabled();
            }
        }

        public async Task SendInvitationAsync(CancellationToken cancellationToken)
        {
            if (this.SelecetedPartNumber != null && this.SelecetedPartNumber.AvailableQty > 0)
            {
                await this.SendInvitationAsync(this.cardModel.Id, this.SelecetedPartNumber.PartNumberName, cancellationToken);
                // The model is not refetched here: the view reloads the data after this call.
                this.CheckPageVisibility();
            }
        }

        public async Task IssueCredentialsAsync(CancellationToken cancellationToken)
        {
            // Issuing also needs a selected credential container, because its Id is sent with the
            // part number.
            if (this.SelecetedPartNumber != null && this.SelecetedPartNumber.AvailableQty > 0 && this.SelectedCredentialContainer != null)
            {
                await this.IssueCredentialsAsync(this.cardModel.Id, this.SelecetedPartNumber.PartNumberName, this.SelectedCredentialContainer.Id, cancellationToken);
                // Unlike the send-and-issue path, this neither refetches nor rebuilds MobileIds;
                // only visibility is recomputed, from the current record.
                this.CheckPageVisibility();
            }
        }

        public async Task DeleteMobileIdAsync(HidMobileCredentialModel mobileCredential, CancellationToken cancellationToken)
        {
            if (mobileCredential != null)
            {

                // The result is read right after the confirmation call, and the deletion runs only
                // on OK.
                NativeWindowViewModel delteMobileID = Renvenor.Entrapass.Web.UI.ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.Delete, SR.DeleteMobileIDConfirmation, true);

                if (delteMobileID.WindowResult == ENWindowResult.Ok)
                {
                    // The service receives both the credential's formatted card number and its id.
                    await this.DeleteMobileIdAsync(this.cardModel.Id, mobileCredential.FormattedCardNumber, mobileCredential.Id, cancellationToken);
                    await this.RefreshHidMobileAccessModel(cancellationToken);
                    this.CreateMobileCredentialViewModels(cancellationToken);
                    this.CheckPageVisibility();
                    // This is raised only after the record, rows and visibility are current, so
                    // handlers see the rebuilt list.
                    this.MobileIdDeleted?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public async Task DeleteHidUserAsync(CancellationToken cancellationToken)
        {
            // This relies on UserInformation being loaded; DeleteHidUserEnabled is true only when
            // its Id is above zero. Data is reloaded only when the service returns true.
            if (await this.DeleteUserAsync(this.cardModel.Id, this.UserInformation.Id, cancellationToken))
            {
                await this.LoadDataAsync(cancellationToken);
            }
        }

        /// <summary>
        /// The top and part-number sections always become visible. Containers and mobile IDs share
        /// one condition: with zero containers but two mobile credentials, the mobile ID table
        /// stays hidden.
        /// </summary>
        private void CheckPageVisibility()
        {
            this.TopVisibility = ENVisibility.Visible;
            this.PartNumberBoxesOfCardsVisibility = ENVisibility.Visible;

            if (this.Invitations != null && this.Invitations.Any())
            {
                this.InvitationsVisibility = ENVisibility.Visible;
            }
            else
            {
                this.InvitationsVisibility = ENVisibility.Hidden;
            }

            if (this.CredentialContainers != null && this.CredentialContainers.Any())
            {
                this.CredentialContainersVisibility = ENVisibility.Visible;
                this.MobileIdsVisibility = ENVisibility.Visible;
            }
            else
            {
                this.CredentialContainersVisibility = ENVisibility.Hidden;
                this.MobileIdsVisibility = ENVisibility.Hidden;
            }
        }

        private void CheckDeleteEnabled()
        {
            // A lifted comparison: a null at any link gives null, which is not above zero, so a
            // missing record or an Id of 0 both disable user deletion.
            if (this.hidMobileAccessModel?.MobileAccess?.UserInformation?.Id > 0)
            {
                this.DeleteHidUserEnabled = true;
                return;
            }

            this.DeleteHidUserEnabled = false;
        }

        /// <summary>
        /// These thin wrappers share names with the public actions and differ only by parameters;
        /// each forwards to HidService with the card id.
        /// </summary>
        private Task<HidServiceInformationModel> GetHidAsync(int cardId, CancellationToken cancellationToken)
        {
            return this.ApplicationContext.HidService.GetAsync(cardId, cancellationToken);
        }

        private Task<HidServiceInformationModel> SendInvitationAndIssueMobileIdAsync(int cardId, string partNumber, CancellationToken cancellationToken)
        {
            return this.ApplicationContext.HidService.SendInvitationAndIssueMobileIdAsync(cardId, partNumber, cancellationToken);
        }

        private Task<HidServiceInformationModel> SendInvitationAsync(int cardId, string partNumber, CancellationToken cancellationToken)
        {
            return this.ApplicationContext.HidService.SendInvitationAsync(cardId, partNumber, cancellationToken);
        }

        private Task<HidServiceInformationModel> IssueCredentialsAsync(int cardId, string partNumber, int containerId, CancellationToken cancellationToken)
        {
            return this.ApplicationContext.HidService.IssueCredentialAsync(cardId, partNumber, containerId, cancellationToken);
        }

        private Task<HidServiceInformationModel> DeleteMobileIdAsync(int cardId, string cardNumber, int mobileId, CancellationToken cancellationToken)
        {
            return this.ApplicationContext.HidService.DeleteMobileIDAsync(cardId, cardNumber, mobileId, cancellationToken);
        }

        private Task<bool> DeleteUserAsync(int cardId, int hiduserId, CancellationToken cancellationToken)
        {
            return this.ApplicationContext.HidService.DeleteUserAsync(cardId, hiduserId, cancellationToken);
        }
    }
}
