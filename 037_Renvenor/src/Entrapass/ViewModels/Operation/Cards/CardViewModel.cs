/*
 * Shows one card's details. LoadCardDetails starts a query for the card's related info, and the
 * query's reply fills in the related info, transactions, CardId, up to five card-number items and
 * a thumbnail. A request counter makes sure only the newest load's reply is applied. The
 * preview-badge and activate-badge flags come from the loaded info and the operator's permissions.
 * The constructor re-raises the preview flag when its inputs change, and the preview command's
 * can-execute observes that flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Indeed.Commands;
using System.Linq.Expressions;
using Indeed.Services;
using Indeed.Utils;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    public class CardViewModel : ViewModelBase
    {
        public CardViewModel()
        {
            // CanExecuteShowPreviewBadgeCommand is computed and raises no notification of its own,
            // so these subscriptions re-raise it when CardId or CardRelatedInfos change. They are
            // disposed with HardDisposable.
            this.ObserveProperty(() => CardId).Do(a => NotifyPropertyChanged(() => CanExecuteShowPreviewBadgeCommand)).Subscribe().DisposeWith(HardDisposable);

            // Only non-null values re-raise the flag, so the reset to null at the start of a load
            // raises nothing here.
            this.ObserveProperty(() => CardRelatedInfos).Where(x => x != null)
                .Do(a => NotifyPropertyChanged(() => CanExecuteShowPreviewBadgeCommand)).Subscribe().DisposeWith(HardDisposable);
        }

        /// <summary>
        /// A null row leaves the current details and command as they were. The command is stored
        /// whether or not the query has replied yet.
        /// </summary>
        public void LoadCardDetails(CardDataRowInfo cardDataRowInfo, ICommand activateBadgeCommand)
        {
            if (cardDataRowInfo == null)
                return;

            InitCardRelatedInfos(cardDataRowInfo.ID);

            ActivateBadgeCommand = activateBadgeCommand;
            // The setter is private and does not notify, so the change is raised by name here.
            NotifyPropertyChanged("ActivateBadgeCommand");
        }

        public ICommand ActivateBadgeCommand { get; private set; }

        /// <summary>
        /// All four conditions must hold; a null or empty CardId disables preview. The operator
        /// permission is read on each get, but nothing in this class re-raises the flag when it
        /// changes.
        /// </summary>
        public bool CanExecuteShowPreviewBadgeCommand
        {
            get
            {
                return
                        CardRelatedInfos != null
                        && CardRelatedInfos.HasBadging
                        && !CardId.IsNullOrEmpty()
                        && RenvenorContext.Operator.BadgeCanBePrinted;
            }
        }
        public IObservable<bool> CanExecuteObservableShowPreviewBadgeCommand
        {
            get
            {
                // StartWith(false) keeps the command disabled until the flag is first observed.
                return this.ObserveProperty(() => CanExecuteShowPreviewBadgeCommand).StartWith(false);
            }
        }

        public ICommand ShowPreviewBadgeCommand
        {
            get
            {
                // The dialog is built when the command runs, so it gets the CardId current at that
                // moment, with Owner as its owner.
                return CommandProvider.GetAsync<WindowResultArgs>("ShowPreviewBadgeCommand",
                    builder => builder.Execute(() => ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow<PreviewBadgePrintingViewModel>(WindowType.PreviewBadgePrinting, new PreviewBadgePrintingViewModel(CardId, ""), Owner))
                    .CanExecute(CanExecuteObservableShowPreviewBadgeCommand));
            }
        }

        public string CardId
        {
            get
            {
                return GetValue(() => CardId);
            }
            set
            {
                SetValue(() => CardId, value);
            }
        }

        public CardRelatedInfosInfo CardRelatedInfos
        {
            get
            {
                return GetValue(() => CardRelatedInfos);
            }
            set
            {
                SetValue(() => CardRelatedInfos, value);
                // IsBadgeActivateVisible is computed from CardRelatedInfos, so its notification is
                // raised alongside this one.
                NotifyPropertyChanged("IsBadgeActivateVisible");
            }
        }

        public BitmapImage Thumbnail
        {
            get
            {
                return GetValue(() => Thumbnail);
            }
            set
            {
                SetValue(() => Thumbnail, value);
            }
        }

        public IEnumerable<CardTransactionInfo> Transactions
        {
            get
            {
                return GetValue(() => Transactions);
            }
            set
            {
                SetValue(() => Transactions, value);
            }
        }

        public IEnumerable<CardItemViewModel> CardItems
        {
            get
            {
                return GetValue(() => CardItems);
            }
            set
            {
                SetValue(() => CardItems, value);
            }
        }

        public bool AreRelatedInfosLoading
        {
            get
            {
                return GetValue(() => AreRelatedInfosLoading);
            }
            set
            {
                SetValue(() => AreRelatedInfosLoading, value);
            }
        }

        public bool IsBadgeActivateVisible
        {
            get
            {
                // For example, loaded info in state SentForRequest and an operator who may request
                // badges makes it visible; any other print state hides it.
                return CardRelatedInfos != null && RenvenorContext.Operator.BadgeCanBeRequested
                        && (CardRelatedInfos.PrintCardState == PrintCardState.SentForRequest);
            }
        }

        /// <summary>
        /// Numbers each load so that replies to earlier loads can be recognised and dropped.
        /// </summary>
        private int _relatedInfosRequest;

        private void InitCardRelatedInfos(string cardId)
        {
            // Example: loading card A takes 1 and loading card B takes 2. When A's reply arrives
            // the counter is 2, so the Where below drops it.
            var request = ++_relatedInfosRequest;
            // A previous card's photo is cleared with its details, so it is never shown with the
            // new card's details.
            if (CardRelatedInfos != null && CardRelatedInfos.Thumbnail != null)
                DispatcherHelper.SafeDispatch(() => this.Thumbnail = null);
            // Clearing the info here also hides badge activation until the new reply is applied.
            CardRelatedInfos = null;
            AreRelatedInfosLoading = true;
            // Only CardRelatedInfosDTO results pass. The stale-reply filter runs before the
            // loading flag is cleared, so a late reply from an older load cannot end a newer
            // load's loading state.
            new GetCardRelatedInfosQuery(RenvenorContext, cardId).Execute()
                .AttachErrorHandling(this)
                .OfType<CardRelatedInfosDTO>()
                .Cast<CardRelatedInfosDTO>()
                .Where(_ => request == _relatedInfosRequest)
                .Do(_ => AreRelatedInfosLoading = false)
                .SilentSubscribe(cardInfo =>
                {
                    // CardRelatedInfos must be set first, because InitCardItems and
                    // InitializeThumbnail read it.
                    CardRelatedInfos = new CardRelatedInfosInfo(cardInfo);
                    // Select is deferred, so new CardTransactionInfo objects are made each time
                    // Transactions is enumerated.
                    Transactions = cardInfo.CardTransactions.Select(trans => new CardTransactionInfo(trans));
                    // CardId comes from the loaded info, not from the row ID used for the query.
                    CardId = CardRelatedInfos.CardID;
                    InitCardItems();
                    InitializeThumbnail();
                });
        }

        private void InitializeThumbnail()
        {
            // With no thumbnail data the Thumbnail stays cleared: InitCardRelatedInfos cleared a
            // previous card's photo.
            if (CardRelatedInfos.Thumbnail != null)
            {
                // The image is made and assigned inside SafeDispatch, the same route that clears
                // it in InitCardRelatedInfos. CardRelatedInfos is read when the action runs, not
                // when it is queued.
                DispatcherHelper.SafeDispatch(() =>
                {
                    var thumbnail = new BitmapImage();
                    thumbnail.SetSource(CardRelatedInfos.Thumbnail);
                    this.Thumbnail = thumbnail;
                });
            }
        }

        private void InitCardItems()
        {
            // The first slot is added even when its number is empty; a missing end date becomes
            // DateTime.MinValue in every slot.
            var items = new List<CardItemViewModel> { new CardItemViewModel
            {
                Number = CardRelatedInfos.CardNumber1,
                UsingEndDate = CardRelatedInfos.UsingEndDate1,
                EndDate = CardRelatedInfos.EndDate1 ?? DateTime.MinValue,
                Trace = CardRelatedInfos.Trace1,
                State = CardRelatedInfos.CardState1,
                DisplayNumber = CardRelatedInfos.DisplayCardNumber1
            }};
            // Slots 2 to 5 are added only when their number is non-empty. Example: numbers 1 and 3
            // set and 2 empty gives two items, with slot 3 second.
            if (!string.IsNullOrEmpty(CardRelatedInfos.CardNumber2))
            {
                items.Add(new CardItemViewModel
                {
                    Number = CardRelatedInfos.CardNumber2,
                    UsingEndDate = CardRelatedInfos.UsingEndDate2,
                    EndDate = CardRelatedInfos.EndDate2 ?? DateTime.MinValue,
                    Trace = CardRelatedInfos.Trace2,
                    State = CardRelatedInfos.CardState2,
                    DisplayNumber = CardRelatedInfos.DisplayCardNumber2
                });
            }
            if (!string.IsNullOrEmpty(CardRelatedInfos.CardNumber3))
            {
                items.Add(new CardItemViewModel
                {
                    Number = CardRelatedInfos.CardNumber3,
                    UsingEndDate = CardRelatedInfos.UsingEndDate3,
                    EndDate = CardRelatedInfos.EndDate3 ?? DateTime.MinValue,
                    Trace = CardRelatedInfos.Trace3,
                    State = CardRelatedInfos.CardState3,
                    DisplayNumber = CardRelatedInfos.DisplayCardNumber3
                });
            }
            if (!string.IsNullOrEmpty(CardRelatedInfos.CardNumber4))
            {
                items.Add(new CardItemViewModel
                {
                    Number = CardRelatedInfos.CardNumber4,
                    UsingEndDate = CardRelatedInfos.UsingEndDate4,
                    EndDate = CardRelatedInfos.EndDate4 ?? DateTime.MinValue,
                    Trace = CardRelatedInfos.Trace4,
                    State = CardRelatedInfos.CardState4,
                    DisplayNumber = CardRelatedInfos.DisplayCardNumber4
                });
            }
            if (!string.IsNullOrEmpty(CardRelatedInfos.CardNumber5))
            {
                items.Add(new CardItemViewModel
                {
                    Number = CardRelatedInfos.CardNumber5,
                    UsingEndDate = CardRelatedInfos.UsingEndDate5,
                    EndDate = CardRelatedInfos.EndDate5 ?? DateTime.MinValue,
                    Trace = CardRelatedInfos.Trace5,
                    State = CardRelatedInfos.CardState5,
                    DisplayNumber = CardRelatedInfos.DisplayCardNumber5
                });
            }
            // The list is assigned only once it is fully built, so bindings see one change.
            CardItems = items;
        }

        /// <summary>
        /// One card-number slot's values, exposed as notifying properties for binding.
        /// </summary>
        public class CardItemViewModel : InjectableViewModel
        {
            public string Number { get { return GetValue(() => Number); } set { SetValue(() => Number, value); } }
            public DateTime EndDate { get { return GetValue(() => EndDate); } set { SetValue(() => EndDate, value); } }
            public string UsingEndDate { get { return GetValue(() => UsingEndDate); } set { SetValue(() => UsingEndDate, value); } }
            public string State { get { return GetValue(() => State); } set { SetValue(() => State, value); } }
            public string Trace { get { return GetValue(() => Trace); } set { SetValue(() => Trace, value); } }
            public string DisplayNumber { get { return GetValue(() => DisplayNumber); } set { SetValue(() => DisplayNumber, value); } }
        }
    }
}
