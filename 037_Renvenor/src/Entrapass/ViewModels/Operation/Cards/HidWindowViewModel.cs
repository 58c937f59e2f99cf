/*
 * Shows and manages HID mobile access for one card. LoadHid fetches the card's service
 * information, picks the first part number that has stock, and decides which menus and
 * OperatorSpaces sections are open. Each send or delete command sets IsBusy, runs one request, and
 * calls LoadHid in Finally, so the view reloads whether the request succeeds or fails. The
 * OperatorSpaces flags are shared context state: the constructor resets them, and LoadHid can only
 * open the mobile ID and credential sections.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed.Commands;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    public class HidWindowViewModel : ChildWindowViewModelBase, IRestResponse
    {
        public bool ShowAdvancedMenu
        {
            get => GetValue(() => ShowAdvancedMenu);
            // ShowCredentialMenu depends on this value, so it is recomputed on every write.
            set
            {
                SetValue(() => ShowAdvancedMenu, value);
                CheckCredentialCount();
            }
        }

        public bool ShowCredentialMenu
        {
            get => GetValue(() => ShowCredentialMenu);
            set => SetValue(() => ShowCredentialMenu, value);
        }

        public ChildWindowMode WindowMode
        {
            get => GetValue(() => WindowMode);
            set => SetValue(() => WindowMode, value);
        }

        public CardInfo CurrentCard
        {
            get => GetValue(() => CurrentCard);
            set => SetValue(() => CurrentCard, value);
        }

        public HidServiceInformationInfo HidServiceInformation
        {
            get => GetValue(() => HidServiceInformation);
            set => SetValue(() => HidServiceInformation, value);
        }

        public CredentialContainerInfo SelectedCredentialContainer
        {
            get => GetValue(() => SelectedCredentialContainer);
            set => SetValue(() => SelectedCredentialContainer, value);
        }

        public PartNumberInfo SelectedPartNumber
        {
            get => GetValue(() => SelectedPartNumber);
            set => SetValue(() => SelectedPartNumber, value);
        }

        public UserInvitationInfo SelectedUserInvitation
        {
            get => GetValue(() => SelectedUserInvitation);
            set => SetValue(() => SelectedUserInvitation, value);
        }

        public MobileCredentialInfo SelectedMobileCredential
        {
            get => GetValue(() => SelectedMobileCredential);
            set => SetValue(() => SelectedMobileCredential, value);
        }

        public ICommand RefreshCommand => CommandProvider.Get("RefreshCommand", () => LoadHid());

        public ICommand SendInvIssueMobIdCommand
        {
            get
            {
                return CommandProvider.GetAsync<IRestResponse>("SendInvIssueMobIdCommand", builder => builder
                    .Execute(() =>
                    {
                        // Needs SelectedPartNumber to be set; LoadHid leaves it null when no part
                        // number has stock, and nothing is sent then.
                        if (SelectedPartNumber == null)
                        {
                            return Observable.Empty<IRestResponse>().AsAsyncData();
                        }

                        IsBusy = true;
                        // The three send commands differ only in the second and third arguments
                        // (1,1 here; 1,0 and 0,1 below) and in the fifth argument.
                        var subscription = new SendHidMobileAccessSendInviteAndIssueMobileId(CurrentCard.Id, "1", "1",
                            SelectedPartNumber.PartNumberName, "0", RenvenorContext).Execute();

                        // Finally runs after completion or error. LoadHid then sets IsBusy again
                        // and clears it once the reload ends.
                        return subscription.Finally(() => LoadHid()).AttachErrorHandling(this, true, "SendInvIssueMobIdCommand");
                    }));
            }
        }

        public ICommand SendInvIssueCommand
        {
            get
            {
                return CommandProvider.GetAsync<IRestResponse>("SendInvIssueCommand", builder => builder
                    .Execute(() =>
                    {
                        if (SelectedPartNumber == null)
                        {
                            return Observable.Empty<IRestResponse>().AsAsyncData();
                        }

                        IsBusy = true;
                        var subscription = new SendHidMobileAccessSendInviteAndIssueMobileId(CurrentCard.Id, "1", "0",
                            SelectedPartNumber.PartNumberName, "0", RenvenorContext).Execute();

                        return subscription.Finally(() => LoadHid()).AttachErrorHandling(this, true, "SendInvIssueCommand");
                    }));
            }
        }

        public ICommand SendMobIdCommand
        {
            get
            {
                return CommandProvider.GetAsync<IRestResponse>("SendMobIdCommand", builder => builder
                    .Execute(() =>
                    {
                        if (SelectedPartNumber == null)
                        {
                            return Observable.Empty<IRestResponse>().AsAsyncData();
                        }

                        IsBusy = true;
                        // This is the only send that passes the selected credential container's Id
                        // in place of "0".
                        var subscription = new SendHidMobileAccessSendInviteAndIssueMobileId(CurrentCard.Id, "0", "1",
                            SelectedPartNumber.PartNumberName, SelectedCredentialContainer.Id, RenvenorContext).Execute();

                        return subscription.Finally(() => LoadHid()).AttachErrorHandling(this, true, "SendMobIdCommand");
                    }));
            }
        }

        public ICommand DeleteHidUserCommand
        {
            get
            {
                return CommandProvider.GetAsync<IRestResponse>("DeleteHidUserCommand", builder => builder
                    .Execute(() =>
                    {
                        IsBusy = true;

                        // The card and user ids come from the last loaded HidServiceInformation,
                        // which LoadHid sets to null while a reload is in flight.
                        var hidUserRemove = new DeleteHidMobileAccessDeleteHIDUserQuery(
                            HidServiceInformation.CardId,
                            HidServiceInformation.HidMobileAccess.HidUserInformation.UserInfo.Id, RenvenorContext).Execute();

                        var subscription = hidUserRemove.Finally(() => LoadHid())
                            .AttachErrorHandling(this, true, "DeleteHidUserCommand");

                        return subscription;
                    }));
            }
        }

        public ICommand DeleteMobileCredentialCommand
        {
            get
            {
                return CommandProvider.GetAsync<IRestResponse>("DeleteMobileCredentialCommand", builder => builder
                    .Execute(() =>
                    {
                        IsBusy = true;

                        // The credential is identified by both its formatted card number and its
                        // Id.
                        var credentialRemove = new DeleteHidMobileAccessDeleteMobileIdQuery(HidServiceInformation.CardId,
                            SelectedMobileCredential.FormattedCardNumber,
                            SelectedMobileCredential.Id,
                            RenvenorContext).Execute();

                        var subscription = credentialRemove.Finally(() => LoadHid())
                            .AttachErrorHandling(this, true, "DeleteMobileCredentialCommand");

                        return subscription;
                    }));
            }
        }

        /// <summary>
        /// The section flags are reset before the first load: the part number section opens and the
        /// other three close. LoadHid may reopen the mobile ID and credential sections afterwards.
        /// </summary>
        public HidWindowViewModel(CardInfo cardInfo, ChildWindowMode childWindowMode)
        {
            ShowAdvancedMenu = false;
            ShowCredentialMenu = false;

            RenvenorContext.OperatorSpaces.HidPartNumberIsOpen = true;
            RenvenorContext.OperatorSpaces.InvitationIsOpen = false;
            RenvenorContext.OperatorSpaces.CredentialIsOpen = false;
            RenvenorContext.OperatorSpaces.MobileIdIsOpen = false;

            WindowMode = childWindowMode;
            // Must be set before LoadHid, which reads CurrentCard.Id.
            CurrentCard = cardInfo;

            LoadHid();
        }

        private void LoadHid()
        {
            IsBusy = true;
            // Cleared first, so a failed load leaves it null. CheckCredentialCount then gives
            // false, and no part number gets selected.
            HidServiceInformation = null;

            var getHidMobileInformationQuery = new LoadHidMobileAccessGetInformationQuery(RenvenorContext,
                CurrentCard.Id, "1");

            var getHidMobileInformationQueryExecution = getHidMobileInformationQuery.Execute();

            // Only HidServiceInformationDto results are kept. Finally runs after success or error,
            // so the busy state and the selections are always recomputed.
            getHidMobileInformationQueryExecution.AttachErrorHandling(this, true, "LoadHid").OfType<HidServiceInformationDto>()
                .Select(dto => new HidServiceInformationInfo(dto))
                .Do(dto => HidServiceInformation = dto)
                .Finally(() =>
                {
                    IsBusy = false;
                    CheckCredentialCount();
                    // Picks the first part number whose quantity is above zero; for example,
                    // quantities 0, 3, 5 select the second. If none has stock, or the data is
                    // missing, the selection is null and the send commands do nothing.
                    SelectedPartNumber = HidServiceInformation?.HidMobileAccess?.PartNumberList?.FirstOrDefault(
                        p => p.AvailableQty.ToInt32() > 0);

                    // A missing level in this chain makes Count null, and null > 0 is false, so
                    // the block is skipped. Nothing here sets these values back to false, so once
                    // opened they stay open across reloads.
                    if (HidServiceInformation?.HidMobileAccess?.HidUserInformation?.UserInvitationList?.Count > 0)
                    {
                        // The setter runs CheckCredentialCount, which turns ShowCredentialMenu off
                        // now that the advanced menu shows.
                        ShowAdvancedMenu = true;
                        RenvenorContext.OperatorSpaces.MobileIdIsOpen = true;
                        // True only with more than one container: two containers give true, one
                        // gives false.
                        RenvenorContext.OperatorSpaces.CredentialIsOpen = HidServiceInformation?.HidMobileAccess?.HidUserInformation
                            ?.CredentialContainerList?.Count > 1;
                    }
                }).Subscribe();
        }

        /// <summary>
        /// The credential menu shows only while the advanced menu is hidden and there is more than
        /// one credential container. For example, with the advanced menu hidden and 3 containers it
        /// shows. With the advanced menu shown, or with data missing (the null Count compares
        /// false), it does not.
        /// </summary>
        public void CheckCredentialCount()
        {
            ShowCredentialMenu = !ShowAdvancedMenu && HidServiceInformation?.HidMobileAccess?.HidUserInformation
                ?.CredentialContainerList?.Count > 1;
        }
    }
}
