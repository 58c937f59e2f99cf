/*
 * Drives the selection step of the user list report, where bound properties hold card status
 * checkboxes, a field filter, a card type, a card filter and the column configuration. The
 * constructor restores the column configuration from the operator's saved data grid columns and
 * writes every later change back under the same key. It keeps the group checkboxes in step with
 * whether a card type or filter is selected, and loads the card filter and card type lists once.
 * NextStep turns the current choices into a LoadPaginatedCardsQuery and a comma-joined filter
 * description, and hands both with the configuration to the transfer step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.ViewModels.Operation.Reports.SubViews;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Selections {
    public class UsersSelectionReportViewModel : ReportStepViewModel {
        #region Properties

        /// <summary>
        /// Created on first read with false passed to its constructor; both BuildQuery and
        /// BuildFilterDetail read its field filter state.
        /// </summary>
        public UserFilterByFieldViewModel UserFilterByFieldViewModel {
            get { return GetValue(() => UserFilterByFieldViewModel, () => new UserFilterByFieldViewModel(false)); }
            set { SetValue(() => UserFilterByFieldViewModel, value); }
        }

        public IEnumerable<CardFilterDataRowInfo> CardFilters {
            get { return GetValue<IEnumerable<CardFilterDataRowInfo>>(() => CardFilters); }
            private set { SetValue(() => CardFilters, value); }
        }

        public CardFilterDataRowInfo SelectedCardFilter {
            get { return GetValue<CardFilterDataRowInfo>(() => SelectedCardFilter); }
            set { SetValue(() => SelectedCardFilter, value); }
        }

        public IEnumerable<CardTypeDataRowInfo> CardTypes {
            get { return GetValue<IEnumerable<CardTypeDataRowInfo>>(() => CardTypes); }
            set { SetValue(() => CardTypes, value); }
        }

        public CardTypeDataRowInfo SelectedCardType {
            get { return GetValue<CardTypeDataRowInfo>(() => SelectedCardType); }
            set { SetValue(() => SelectedCardType, value); }
        }

        public IEnumerable<CardDataRowInfo> SampleCards {
            get { return GetValue(() => SampleCards, () => new List<CardDataRowInfo>()); }
            set { SetValue(() => SampleCards, value); }
        }

        public string Configuration {
            get { return GetValue(() => Configuration); }
            set { SetValue(() => Configuration, value); }
        }

        public Guid RefreshConfigurationGuid {
            get { return GetValue(() => RefreshConfigurationGuid); }
            set { SetValue(() => RefreshConfigurationGuid, value); }
        }

        /// <summary>
        /// The six status flags, from IsEnabled through IsSuspended, default to true, so a fresh
        /// selection includes cards of every status.
        /// </summary>
        public bool IsEnabled {
            get { return GetValue(() => IsEnabled, () => true); }
            set { SetValue(() => IsEnabled, value); }
        }

        public bool IsDisabled {
            get { return GetValue(() => IsDisabled, () => true); }
            set { SetValue(() => IsDisabled, value); }
        }

        public bool IsStolenOrLost {
            get { return GetValue(() => IsStolenOrLost, () => true); }
            set { SetValue(() => IsStolenOrLost, value); }
        }

        public bool IsPostDated {
            get { return GetValue(() => IsPostDated, () => true); }
            set { SetValue(() => IsPostDated, value); }
        }

        public bool IsExpired {
            get { return GetValue(() => IsExpired, () => true); }
            set { SetValue(() => IsExpired, value); }
        }

        public bool IsSuspended {
            get { return GetValue(() => IsSuspended, () => true); }
            set { SetValue(() => IsSuspended, value); }
        }

        public bool HasComments {
            get { return GetValue(() => HasComments); }
            set { SetValue(() => HasComments, value); }
        }

        public bool IsTrace {
            get { return GetValue(() => IsTrace); }
            set { SetValue(() => IsTrace, value); }
        }

        public bool IsDeleteWhenExpired {
            get { return GetValue(() => IsDeleteWhenExpired); }
            set { SetValue(() => IsDeleteWhenExpired, value); }
        }

        public bool IsWaitForKeypad {
            get { return GetValue(() => IsWaitForKeypad); }
            set { SetValue(() => IsWaitForKeypad, value); }
        }

        public bool HasPin {
            get { return GetValue(() => HasPin); }
            set { SetValue(() => HasPin, value); }
        }

        /// <summary>
        /// Set by the constructor's subscriptions whenever the matching selection changes, so
        /// selecting a card type checks this and clearing it unchecks it.
        /// </summary>
        public bool IsGroupTypeChecked {
            get { return GetValue(() => IsGroupTypeChecked, () => false); }
            set { SetValue(() => IsGroupTypeChecked, value); }
        }

        public bool IsGroupFilterChecked {
            get { return GetValue(() => IsGroupFilterChecked, () => false); }
            set { SetValue(() => IsGroupFilterChecked, value); }
        }

        public bool IsGroupCardTypesSelectionEnabled {
            get { return GetValue(() => IsGroupCardTypesSelectionEnabled, () => true); }
            set { SetValue(() => IsGroupCardTypesSelectionEnabled, value); }
        }

        /// <summary>
        /// Only assigns a new Guid, so RefreshConfigurationGuid differs on every execution even
        /// when the configuration text itself is unchanged.
        /// </summary>
        public ICommand RefreshConfiguration {
            get {
                return CommandProvider.Get(nameof(RefreshConfiguration), () => {
                    RefreshConfigurationGuid = Guid.NewGuid();
                });
            }
        }

        /// <summary>
        /// Captions are added in a fixed order and joined with commas and no spaces. If only
        /// IsEnabled and HasPin are set, the result is the EnableCheckbox caption, a comma, then
        /// the PinCheckbox caption.
        /// </summary>
        protected string BuildFilterDetail() {
            var captions = new List<string>();
            if (IsEnabled) captions.Add("UserListReportView".GetResource("EnableCheckbox", "Content", LanguageContext.Instance.Current, ""));
            if (IsDisabled) captions.Add("UserListReportView".GetResource("DisableCheckbox", "Content", LanguageContext.Instance.Current, ""));
            if (IsExpired) captions.Add("UserListReportView".GetResource("ExpiredCheckbox", "Content", LanguageContext.Instance.Current, ""));
            if (IsPostDated) captions.Add("UserListReportView".GetResource("PostDatedCheckbox", "Content", LanguageContext.Instance.Current, ""));
            if (IsStolenOrLost) captions.Add("UserListReportView".GetResource("StolenLostCheckbox", "Content", LanguageContext.Instance.Current, ""));
            if (IsSuspended) captions.Add("UserListReportView".GetResource("SuspendCheckbox", "Content", LanguageContext.Instance.Current, ""));
            // The field filter contributes the raw filter text the user typed rather than a
            // resource caption.
            if (UserFilterByFieldViewModel.UsingFieldFilter) captions.Add(UserFilterByFieldViewModel.FieldFilterText);
            // Uses the Description of the selected card type or card filter when its group
            // checkbox is set.
            if (IsGroupTypeChecked) captions.Add(SelectedCardType.Description);
            if (IsGroupFilterChecked) captions.Add(SelectedCardFilter.Description);
            if (HasComments) captions.Add("UserListReportView".GetResource("CommentCheckbox", "Content", LanguageContext.Instance.Current, ""));
            if (IsTrace) captions.Add("UserListReportView".GetResource("TraceCheckbox", "Content", LanguageContext.Instance.Current, ""));
            if (IsDeleteWhenExpired) captions.Add("UserListReportView".GetResource("DeleteWhenExpiredCheckbox", "Content", LanguageContext.Instance.Current, ""));
            if (IsWaitForKeypad) captions.Add("UserListReportView".GetResource("WaitForKeypadCheckbox", "Content", LanguageContext.Instance.Current, ""));
            if (HasPin) captions.Add("UserListReportView".GetResource("PinCheckbox", "Content", LanguageContext.Instance.Current, ""));
            // Aggregate without a seed throws on an empty sequence, so the no-caption case must
            // return string.Empty first.
            if (!captions.Any()) return string.Empty;
            return captions.Aggregate((y, z) => y + "," + z);
        }

        /// <summary>
        /// Arguments are positional and must stay in the order the query constructor expects. The
        /// field key and text are passed only when the field filter is in use, and the card type
        /// and card filter only when their group checkbox is set; otherwise each is null.
        /// </summary>
        protected LoadPaginatedCardsQuery BuildQuery() {
            return new LoadPaginatedCardsQuery(
                RenvenorContext,
                this.Configuration,
                this.IsEnabled,
                this.IsDisabled,
                this.IsStolenOrLost,
                this.IsPostDated,
                this.IsExpired,
                this.IsSuspended,
                this.HasComments,
                this.IsTrace,
                this.IsDeleteWhenExpired,
                this.IsWaitForKeypad,
                this.HasPin,
                UserFilterByFieldViewModel.UsingFieldFilter ? UserFilterByFieldViewModel.SelectedCardField.Key : null,
                UserFilterByFieldViewModel.UsingFieldFilter ? UserFilterByFieldViewModel.FieldFilterText : null,
                this.IsGroupTypeChecked ? SelectedCardType : null,
                this.IsGroupFilterChecked ? SelectedCardFilter : null,
                100);
        }

        public override ReportStepViewModel NextStep() {
            // With no saved or chosen columns, the report falls back to the user name and card
            // number columns. Assigning this value also triggers the Configuration subscription,
            // which saves it for the operator.
            if (Configuration == null)
                Configuration = "UserName,CardNumber";
            return new Transfert.UsersTransfertReportViewModel(BuildQuery(), Configuration, BuildFilterDetail());
        }

        /// <summary>
        /// The step never blocks moving on, whatever is selected.
        /// </summary>
        public override IObservable<bool> CanGoToNextStep { get { return Observable.Return(true); } }

        #endregion

        #region Constructor

        public UsersSelectionReportViewModel() {
            // Restores the column configuration from the first saved entry under the report key
            // whose value is not null; if there is none, Configuration stays unset until NextStep
            // supplies the default.
            if (RenvenorContext.OperatorSpaces.DataGridColumns != null) {
                Parameter reportColumns = RenvenorContext.OperatorSpaces.DataGridColumns.FirstOrDefault(c => c.Key == "Report;UserList" && c.Value != null);
                if (reportColumns != null) Configuration = reportColumns.Value;
            }
            // Each new Configuration value removes every saved entry under the report key before
            // adding one, so after any write exactly one entry holds the current value.
            this.ObserveProperty(() => Configuration).Subscribe(x => {
                if (RenvenorContext != null && RenvenorContext.OperatorSpaces != null) {
                    RenvenorContext.OperatorSpaces.DataGridColumns.RemoveAll(s => s.Key == "Report;UserList");
                    RenvenorContext.OperatorSpaces.DataGridColumns.Add(new Parameter {
                        Key = "Report;UserList", Value = x
                    });
                }
            });
            // Both group checkboxes follow their selection: a non-null selection checks the box
            // and a null one clears it.
            this.ObserveProperty(() => SelectedCardType).Subscribe(x => IsGroupTypeChecked = x != null);
            this.ObserveProperty(() => SelectedCardFilter).Subscribe(x => IsGroupFilterChecked = x != null);
            // Take(1) handles only the first emission of the card filters. ToList materialises it
            // so later reads do not re-enumerate the source. The subscription is tied to
            // HardDisposable.
            RenvenorContext
                .GetCardFilters
                .Do(cardFilters => CardFilters = cardFilters.ToList())
                .Take(1)
                .Subscribe()
                .DisposeWith(HardDisposable);
            // Card types load the same way as card filters: the first emission only is copied into
            // a list, with the subscription tied to HardDisposable.
            RenvenorContext
                .GetCardTypes
                .Do(cardTypes => CardTypes = cardTypes.ToList())
                .Take(1)
                .Subscribe()
                .DisposeWith(HardDisposable);
        }

        #endregion
    }
}
