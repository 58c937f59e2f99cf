/*
 * Runs a four-step wizard that requests an event report for a chosen date range and either
 * receives it locally or has it emailed. Next validates step 1, picks which filters step 2 shows
 * from the selected report IDs, then starts processing from step 2. Results come back through the
 * EventWatcherForReports singleton and are matched by ReportId. On success the rows get card
 * details from cached lookups, then State becomes Succeeded, and an observer moves the wizard to
 * step 4. Going back, Cancel and disposal all try to cancel the report still in progress.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using Indeed.Commands;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Caching;
using Renvenor.Entrapass.Business.Commands.Reports;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Reports;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Components;
using Renvenor.Entrapass.ViewModels.Operation.Reports.SubViews;

#endregion

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.QuickReport {
    /// <summary>
    /// Subscribes to two singleton EventWatcherForReports events in the constructor and
    /// unsubscribes in Dispose; without that the singleton would keep calling into this instance.
    /// </summary>
    public class QuickReportViewModel : ChildWindowViewModelBase, IExternalWindowDataContext {
        /// <summary>
        /// Entry-count threshold from building-status updates: 1001 entries disables print and PDF
        /// export, while exactly 1000 keeps them.
        /// </summary>
        private const int MAX_REPORT_ENTRIES = 1000;

        /// <summary>
        /// Filled only in Load with "Email" then "Local"; exposed to the view read-only.
        /// </summary>
        private readonly List<String> availableOutputMethods;
        /// <summary>
        /// Filled only in Load with "PDF" then "Excel"; exposed to the view read-only.
        /// </summary>
        private readonly List<String> availableOutputFormats;
        private readonly ReportInformationSource informationSource;
        /// <summary>
        /// Set while a cancel request is pending so repeated Previous/Cancel/Dispose calls don't
        /// send a second cancel; cleared when the request succeeds or fails.
        /// </summary>
        private bool isCancellingReport;

        /// <summary>
        /// AvailableReports must be built before Load, because Load preselects the report with ID
        /// "0" from it.
        /// </summary>
        public QuickReportViewModel(ReportInformationSource informationSource, String helpKey) {
            HelpKey = helpKey;
            this.informationSource = informationSource;
            // Sorted by Description and wrapped as unselected items; the selection flags then
            // drive every report-ID check in this class.
            AvailableReports =
                informationSource.AvailableReports.OrderBy(x => x.Description).Select(model => new SelectableViewModel<ReportInfo> { Model = model }).ToList();
            availableOutputMethods = new List<String>();
            availableOutputFormats = new List<String>();
            State = ReportReceptionState.Empty;
            InitObservableProperties();
            Load();
            EventWatcherForReports.Instance.WatchedReportsEventRaised += Instance_WatchedReportsEventRaised;
            EventWatcherForReports.Instance.OnReportBuildingStatus += Instance_OnReportBuildingStatus;
            // IsQuickReportMode depends only on the information source's type, which never
            // changes, so one notification at construction is enough.
            NotifyPropertyChanged("IsQuickReportMode");
        }

        // Variables used for the View
        public ReportExporterViewModel ReportExporterViewModel {
            // When no exporter has been set, the factory supplies one built with this viewmodel as
            // its owner.
            get { return GetValue<ReportExporterViewModel>(() => ReportExporterViewModel, () => { return new ReportExporterViewModel(this); }); }
            set { SetValue(() => ReportExporterViewModel, value); }
        }

        public String HelpKey {
            get { return GetValue<String>(() => HelpKey); }
            private set { SetValue(() => HelpKey, value); }
        }

        public ICollection<QuickReportDataRow> ReportData {
            get { return GetValue<ICollection<QuickReportDataRow>>(() => ReportData); }
            set { SetValue(() => ReportData, value); }
        }

        public ICollection<SelectableViewModel<ReportInfo>> AvailableReports {
            get { return GetValue<ICollection<SelectableViewModel<ReportInfo>>>(() => AvailableReports); }
            set { SetValue(() => AvailableReports, value); }
        }

        public IEnumerable<SelectableViewModel<ReportInfo>> SelectedAvailableReports {
            // Re-evaluated on every read, so it always reflects current checkboxes, but it raises
            // no change notification itself.
            get { return AvailableReports.Where(vm => vm.IsSelected); }
        }

        public ICollection<EventType> AvailableEventTypes {
            get { return informationSource.AvailableEventTypes.AsReadOnly(); }
        }

        public ICollection<String> AvailableOutputMethods {
            get { return availableOutputMethods.AsReadOnly(); }
        }

        public ICollection<String> AvailableOutputFormats {
            get { return availableOutputFormats.AsReadOnly(); }
        }

        public String SelectedReportsDescription {
            // Joins the descriptions with ", ", e.g. "Access" and "Door" give "Access, Door";
            // Aggregate without a seed throws InvalidOperationException when nothing is selected.
            // Notified whenever Step changes.
            get { return SelectedAvailableReports.Select(vm => vm.Model.Description).Aggregate((d1, d2) => d1 + ", " + d2); }
        }

        public EventType SelectedEventType {
            get { return GetValue<EventType>(() => SelectedEventType); }
            set { SetValue(() => SelectedEventType, value); }
        }

        public String SelectedOutputMethod {
            get { return GetValue<String>(() => SelectedOutputMethod); }
            set {
                SetValue(() => SelectedOutputMethod, value);
                // LocalReportMode is computed from this value and has no backing store, so its
                // notification must be raised here.
                NotifyPropertyChanged("LocalReportMode");
            }
        }

        public Boolean LocalReportMode {
            get { return SelectedOutputMethod == "Local"; }
        }

        public Boolean IsLocalOutputMethodSelected {
            get { return SelectedOutputMethod == "Local"; }
            // Unchecking stores "", which matches neither case in ValidateStep's switch or in
            // StartProcessingReport's switch.
            set { SelectedOutputMethod = value ? "Local" : ""; }
        }

        public Boolean IsEmailOutputMethodSelected {
            get { return SelectedOutputMethod == "Email"; }
            set { SelectedOutputMethod = value ? "Email" : ""; }
        }

        public String SelectedOutputFormat {
            get { return GetValue<String>(() => SelectedOutputFormat); }
            set { SetValue(() => SelectedOutputFormat, value); }
        }

        public ReportFormat ReportFormat {
            // Falls back to Pdf when never set; this enum, not SelectedOutputFormat, is what the
            // email command receives.
            get { return GetValue<ReportFormat>(() => ReportFormat, () => ReportFormat.Pdf); }
            set { SetValue(() => ReportFormat, value); }
        }

        public DateTime StartDate {
            get { return GetValue<DateTime>(() => StartDate); }
            set { SetValue(() => StartDate, value); }
        }

        public DateTime EndDate {
            get { return GetValue<DateTime>(() => EndDate); }
            set { SetValue(() => EndDate, value); }
        }

        public TimeSpan? StartTime {
            // Defaults to midnight; a null value makes GetFullStartDate report an invalid date.
            get { return GetValue(() => StartTime, () => new TimeSpan(0, 0, 0)); }
            set { SetValue(() => StartTime, value); }
        }

        public TimeSpan? EndTime {
            // Defaults to 23:59:59, so with both dates set to today the default range spans the
            // day and passes the same-date check.
            get { return GetValue(() => EndTime, () => new TimeSpan(23, 59, 59)); }
            set { SetValue(() => EndTime, value); }
        }

        public String DestinationEmailCSV {
            get { return GetValue<String>(() => DestinationEmailCSV); }
            set { SetValue(() => DestinationEmailCSV, value); }
        }

        public ReportReceptionState State {
            get { return GetValue<ReportReceptionState>(() => State); }
            set { SetValue(() => State, value); }
        }

        /// <summary>
        /// ID of the report being built; watcher events for other IDs are ignored, and null means
        /// there is nothing to cancel.
        /// </summary>
        public Int32? ReportId {
            get { return GetValue<Int32?>(() => ReportId); }
            set { SetValue(() => ReportId, value); }
        }

        public Int32 Step {
            // Starts at 1; GoToStep keeps it within 1 to 4.
            get { return GetValue(() => Step, () => 1); }
            set { SetValue(() => Step, value); }
        }

        public Boolean IsVisibleFinishButton {
            get { return GetValue<Boolean>(() => IsVisibleFinishButton); }
            private set { SetValue(() => IsVisibleFinishButton, value); }
        }

        public Boolean IsVisiblePreviousButton {
            get { return GetValue<Boolean>(() => IsVisiblePreviousButton); }
            private set { SetValue(() => IsVisiblePreviousButton, value); }
        }

        public Boolean IsVisibleNextButton {
            // Visible by default because the wizard opens on step 1.
            get { return GetValue(() => IsVisibleNextButton, () => true); }
            private set { SetValue(() => IsVisibleNextButton, value); }
        }

        public Boolean IsPrintButtonAvailable {
            get { return GetValue(() => IsPrintButtonAvailable, () => true); }
            private set {
                SetValue(() => IsPrintButtonAvailable, value);
                // The flag is mirrored onto the exporter via DispatcherHelper.SafeDispatch, and
                // its document title is refreshed at the same time.
                DispatcherHelper.SafeDispatch(() => {
                    if (ReportExporterViewModel != null) {
                        ReportExporterViewModel.IsPrintButtonEnabled = value;
                        ReportExporterViewModel.ExportDocumentContext.Title = DocumentTitle;
                    }
                });
            }
        }

        public Boolean IsExportToPdfButtonAvailable {
            get { return GetValue(() => IsExportToPdfButtonAvailable, () => true); }
            private set {
                SetValue(() => IsExportToPdfButtonAvailable, value);
                // Same mirroring as IsPrintButtonAvailable, applied to the exporter's PDF export
                // flag.
                DispatcherHelper.SafeDispatch(() => {
                    if (ReportExporterViewModel != null) {
                        ReportExporterViewModel.IsExportToPdfButtonAvailable = value;
                        ReportExporterViewModel.ExportDocumentContext.Title = DocumentTitle;
                    }
                });
            }
        }

        public Int32 ItemsProcessedCount {
            get { return GetValue(() => ItemsProcessedCount, () => 0); }
            set { SetValue(() => ItemsProcessedCount, value); }
        }

        public String ErrorMessage {
            get { return GetValue<String>(() => ErrorMessage); }
            set { SetValue(() => ErrorMessage, value); }
        }

        public Boolean IsQuickReportMode {
            // True only when the wizard was opened with a QuickReportInformationSource.
            get { return informationSource is QuickReportInformationSource; }
        }

        public Boolean IsExportPrintPanelAvailable {
            // Only step 4 with the "Local" method shows the panel; notification comes from the
            // State/Step/SelectedOutputMethod observer.
            get { return Step == 4 && LocalReportMode; }
        }

        public Boolean IsBusyOverlay {
            get { return GetValue(() => IsBusyOverlay); }
            private set { SetValue(() => IsBusyOverlay, value); }
        }

        public ComponentListDoorsViewModel DoorsSelectionViewModel {
            get { return GetValue<ComponentListDoorsViewModel>(() => DoorsSelectionViewModel); }
            private set { SetValue(() => DoorsSelectionViewModel, value); }
        }

        public ComponentListCardTypeViewModel CardTypeSelectionViewModel {
            get { return GetValue<ComponentListCardTypeViewModel>(() => CardTypeSelectionViewModel); }
            private set { SetValue(() => CardTypeSelectionViewModel, value); }
        }

        public IEnumerable<String> SelectedFilterIds {
            get {
                // Door IDs come first, then card-type IDs, in one sequence; both sub-viewmodels
                // are created in Load, so this must not be read before Load.
                return
                    DoorsSelectionViewModel.SelectedItems.Select(item => item.ID)
                                           .Concat(CardTypeSelectionViewModel.SelectedItems.Select(item => item.ID));
            }
        }

        public Boolean IsAllEventsSelected {
            // True when the report with ID "0" is among the selected ones.
            get { return SelectedAvailableReports.Any(vm => vm.Model.ID == "0"); }
        }

        public Boolean IsInputOrOperatorReport {
            // True when any selected report has ID "7" or "8"; it is read when the user filter
            // viewmodel's factory runs.
            get { return SelectedAvailableReports.Any(vm => vm.Model.ID == "7" || vm.Model.ID == "8"); }
        }

        public Boolean IsAccessOrDoorReport {
            // True when any selected report has ID "1" or "5"; it decides whether step 2 shows the
            // door filter.
            get { return SelectedAvailableReports.Any(vm => vm.Model.ID == "1" || vm.Model.ID == "5"); }
        }

        public Boolean ShowUserFilterBy {
            get { return GetValue<Boolean>(() => ShowUserFilterBy); }
            set { SetValue(() => ShowUserFilterBy, value); }
        }

        public Boolean ShowDoorSelectionFilter {
            get { return GetValue<Boolean>(() => ShowDoorSelectionFilter); }
            set { SetValue(() => ShowDoorSelectionFilter, value); }
        }

        public Boolean ShowCardTypeSelectionFilter {
            get { return GetValue<Boolean>(() => ShowCardTypeSelectionFilter); }
            set { SetValue(() => ShowCardTypeSelectionFilter, value); }
        }

        public Boolean ShowDoorAndCardTypeFilter {
            get { return GetValue<Boolean>(() => ShowDoorAndCardTypeFilter); }
            set { SetValue(() => ShowDoorAndCardTypeFilter, value); }
        }

        public UserFilterByFieldViewModel UserFilterByFieldViewModel {
            get {
                // The factory reads IsInputOrOperatorReport at the moment it runs, so the flag
                // reflects the report selection at that time.
                return GetValue(() => UserFilterByFieldViewModel,
                                () => new UserFilterByFieldViewModel(IsInputOrOperatorReport));
            }
            set { SetValue(() => UserFilterByFieldViewModel, value); }
        }

        public String Configuration {
            get { return GetValue<String>(() => Configuration); }
            set { SetValue(() => Configuration, value); }
        }

        public Guid RefreshConfigurationGuid {
            // RefreshConfiguration stores a new Guid here on each run, so the value always changes
            // and a change notification always fires.
            get { return GetValue<Guid>(() => RefreshConfigurationGuid); }
            set { SetValue(() => RefreshConfigurationGuid, value); }
        }

        public Guid RefreshResultConfigurationGuid {
            // Set to a new Guid before the wizard moves to step 4 after a successful report,
            // giving bindings a fresh change notification.
            get { return GetValue<Guid>(() => RefreshResultConfigurationGuid); }
            set { SetValue(() => RefreshResultConfigurationGuid, value); }
        }

        private String missingMailError {
            // This and the message properties below look up the resource in the current language
            // on each access, so a language change applies to the next error shown.
            get { return "EventsReportView".GetResource("MissingMailError", Context: LanguageContext.Instance.Current); }
        }

        private String reportMailError {
            get { return "EventsReportView".GetResource("ReportMailError", Context: LanguageContext.Instance.Current); }
        }

        private String endDateIsSuperiorError {
            get { return "EventsReportView".GetResource("EndDateIsSuperiorError", Context: LanguageContext.Instance.Current); }
        }

        private String sameDateError {
            get { return "EventsReportView".GetResource("SameDateError", Context: LanguageContext.Instance.Current); }
        }

        private String startDateWrongFormat {
            get { return "EventsReportView".GetResource("StartDateWrongFormat", Context: LanguageContext.Instance.Current); }
        }

        private String endDateWrongFormat {
            get { return "EventsReportView".GetResource("EndDateWrongFormat", Context: LanguageContext.Instance.Current); }
        }

        private String bothDatesWrongFormat {
            get { return "EventsReportView".GetResource("BothDatesWrongFormat", Context: LanguageContext.Instance.Current); }
        }

        public String DocumentTitle {
            // Used as the export document title whenever the print or PDF flags change.
            get { return "ReportsInfoView".GetResource("QuickReport", "Content", LanguageContext.Instance.Current, ""); }
        }

        // Commands 
        public ICommand NextButtonCommand {
            get {
                // Order matters: errors are cleared and the configuration refreshed before
                // validation; a failed check leaves ErrorMessage set and Step unchanged.
                return CommandProvider.Get("NextButtonCommand", builder => builder.Execute(() => {
                    ResetErrorMessages();
                    RefreshConfiguration.Execute(null);
                    if (!ValidateStep()) return;
                    // Re-enables print and PDF on every Next, because building-status updates only
                    // ever turn them off.
                    IsPrintButtonAvailable = true;
                    IsExportToPdfButtonAvailable = true;
                    switch (Step) {
                        case 1:
                            GoToStep(2);
                            // For example, selecting only report "5" shows the door filter and the
                            // combined filter panel, but hides the user filter and the card-type
                            // filter.
                            ShowUserFilterBy = SelectedAvailableReports.Any(vm => vm.Model.ID == "1" || vm.Model.ID == "7" || vm.Model.ID == "8");
                            ShowDoorSelectionFilter = IsAccessOrDoorReport;
                            ShowCardTypeSelectionFilter = SelectedAvailableReports.Any(vm => vm.Model.ID == "1");
                            if (ShowDoorSelectionFilter) {
                                // Loading of the door list is started only when that filter will
                                // be shown.
                                DoorsSelectionViewModel.Init.Subscribe();
                            }
                            if (ShowCardTypeSelectionFilter) {
                                CardTypeSelectionViewModel.Init.Subscribe();
                            }
                            ShowDoorAndCardTypeFilter = ShowDoorSelectionFilter || ShowCardTypeSelectionFilter;
                            break;
                        case 2:
                            // Step stays at 2 here; it moves to 4 once State becomes Succeeded, or
                            // once the email request completes without a StandardErrorDTO.
                            StartProcessingReport();
                            break;
                    }
                }));
            }
        }

        /// <summary>
        /// Adds the time of day to the date, e.g. a date at midnight plus 08:30 gives 08:30 that
        /// day; with no time, IsValid is false and only the date is returned.
        /// </summary>
        public DateTimeResult GetFullStartDate() {
            if (StartTime != null) {
                return new DateTimeResult {IsValid = true, Value = StartDate + StartTime.Value};
            }
            return new DateTimeResult {IsValid = false, Value = StartDate};
        }

        /// <summary>
        /// Mirrors GetFullStartDate with EndTime; by default today plus 23:59:59.
        /// </summary>
        public DateTimeResult GetFullEndDate() {
            if (EndTime != null) {
                return new DateTimeResult {IsValid = true, Value = EndDate + EndTime.Value};
            }
            return new DateTimeResult {IsValid = false, Value = EndDate};
        }

        public ICommand PreviousButtonCommand {
            get {
                return CommandProvider.Get("PreviousButtonCommand", builder => builder.Execute(() => {
                    // From step 4 the wizard restarts at step 1, which also clears State and
                    // errors. From step 3 it goes back to 2 when report "0", "1" or "5" is
                    // selected, otherwise to 1. From step 1 the clamp in GoToStep keeps it at 1.
                    if (Step == 4) GoToStep(1);
                    else if (Step == 3) {
                        if (SelectedAvailableReports.Any(vm => vm.Model.ID == "0" || vm.Model.ID == "1" || vm.Model.ID == "5"))
                            GoToStep(Step - 1);
                        else GoToStep(Step - 2);
                    } else GoToStep(Step - 1);
                    // Runs after the step change, so a report still being built is abandoned
                    // whenever the user steps back.
                    TryCancelReport(ReportCancellationType.GoBackInTheWizard);
                }));
            }
        }

        public ICommand CancelButtonCommand {
            get {
                return CommandProvider.Get("CancelButtonCommand", builder => builder.Execute(() => {
                    // Cancels the running report before the window closes, so no orphaned report
                    // is left on the server side.
                    TryCancelReport(ReportCancellationType.GoBackInTheWizard);
                    CancelCommand.Execute(null);
                }));
            }
        }

        public ICommand FinishButtonCommand {
            get { return CommandProvider.Get("FinishButtonCommand", builder => builder.Execute(() => ConfirmAndCloseCommand.Execute(null))); }
        }

        public ICommand SendRequestQuickReportArchiveCommand {
            get {
                return CommandProvider.Get("SendRequestQuickReportArchiveCommand", builder => builder.Execute(() => {
                    SendRequestQuickReportArchiveCommand command = new SendRequestQuickReportArchiveCommand();
                    // The command receives the whole viewmodel and reads its selections from it.
                    command.Apply(this);
                }));
            }
        }

        public ICommand SendQuickReportByEmailCommand {
            get {
                return CommandProvider.Get("SendQuickReportByEmailCommand", builder => builder.Execute(() => {
                    // IsBusy is cleared in the error and completion callbacks, not when a result
                    // arrives.
                    IsBusy = true;
                    // The card field is sent as its index in CardFields, so with no matching
                    // selection IndexOf yields "-1". The date values are used even when invalid,
                    // which step 1 validation has already rejected.
                    SendQuickReportByEmailServiceCommand command =
                        new SendQuickReportByEmailServiceCommand(SelectedAvailableReports.Select(vm => vm.Model.ID).ToList(),
                                                                 SelectedEventType.ID,
                                                                 GetFullStartDate().Value,
                                                                 GetFullEndDate().Value,
                                                                 DestinationEmailCSV,
                                                                 ReportFormat,
                                                                 SelectedFilterIds,
                                                                 UserFilterByFieldViewModel.UsingFieldFilter,
                                                                 UserFilterByFieldViewModel.CardFields.IndexOf(UserFilterByFieldViewModel.SelectedCardField).ToString(),
                                                                 UserFilterByFieldViewModel.FieldFilterText);
                    command.Apply(RenvenorContext).Subscribe(res => {
                        // A StandardErrorDTO result shows the mail error and stays on the current
                        // step; any other result goes to step 4.
                        if (res is StandardErrorDTO)
                            ShowError(reportMailError);
                        else GoToStep(4);
                    }, err => {
                        ShowError(reportMailError);
                        IsBusy = false;
                    }, () => IsBusy = false);
                }));
            }
        }

        public ICommand RefreshConfiguration {
            get { return CommandProvider.Get("RefreshConfiguration", () => { RefreshConfigurationGuid = Guid.NewGuid(); }); }
        }
        public ICommand RefreshResultConfiguration {
            get { return CommandProvider.Get("RefreshResultConfiguration", () => { RefreshResultConfigurationGuid = Guid.NewGuid(); }); }
        }
        private void Load() {
            // The filter viewmodels are created first, since SelectedFilterIds and the step 2
            // filters depend on them.
            DoorsSelectionViewModel = new ComponentListDoorsViewModel(DoorOrCabType.Regular);
            CardTypeSelectionViewModel = new ComponentListCardTypeViewModel();
            availableOutputMethods.Add("Email");
            availableOutputMethods.Add("Local");
            availableOutputFormats.Add("PDF");
            availableOutputFormats.Add("Excel");
            SelectedOutputMethod = "Local";
            SelectedOutputFormat = "PDF";
            // When event types exist, one of type Journal must be among them, otherwise First
            // throws.
            if (AvailableEventTypes != null && !AvailableEventTypes.Empty())
                SelectedEventType = AvailableEventTypes.First(et => et.Type == ReportEventType.Journal);
            // When reports exist, one with ID "0" must be present, otherwise First throws; it
            // becomes the default selection.
            if (AvailableReports != null && !AvailableReports.Empty())
                AvailableReports.First(ar => ar.Model.ID == "0").IsSelected = true;
            // Start and end default to today; combined with the default times this gives a
            // full-day range.
            StartDate = DateTime.Today;
            EndDate = DateTime.Today;
            base.Load();
        }

        private void InitObservableProperties() {
            // When State turns Succeeded, the result configuration is refreshed first and then the
            // wizard moves to step 4. The subscription is disposed with HardDisposable.
            this.ObserveProperty(() => State).Where(_ => State == ReportReceptionState.Succeeded).Do(_ => RefreshResultConfiguration.Execute(null))
                .Do(_ => GoToStep(4)).SilentSubscribe().DisposeWith(HardDisposable);
            // Keeps the description summary current whenever the wizard changes step.
            this.ObserveProperty(() => Step).Do(_ => NotifyPropertyChanged("SelectedReportsDescription")).Subscribe(_ => { }).DisposeWith(HardDisposable);
            // Recomputes the export panel visibility whenever any of its inputs changes.
            this.ObserveProperties(() => State, () => Step, () => SelectedOutputMethod).Subscribe(_ => NotifyPropertyChanged("IsExportPrintPanelAvailable"))
                .DisposeWith(HardDisposable);
        }

        /// <summary>
        /// Only step 1 has real checks; steps 2 and 3 always pass, and any other step, including 4,
        /// fails, so Next does nothing there.
        /// </summary>
        private Boolean ValidateStep() {
            if (Step == 1) {
                DateTimeResult startDateTime = GetFullStartDate();
                DateTimeResult endDateTime = GetFullEndDate();
                // The both-invalid case is tested first so the single-date messages appear only
                // when exactly one time is missing.
                if (!startDateTime.IsValid && !endDateTime.IsValid) {
                    ShowError(bothDatesWrongFormat);
                    return false;
                }
                if (!startDateTime.IsValid) {
                    ShowError(startDateWrongFormat);
                    return false;
                }
                if (!endDateTime.IsValid) {
                    ShowError(endDateWrongFormat);
                    return false;
                }
                if (startDateTime.Value > endDateTime.Value) {
                    ShowError(endDateIsSuperiorError);
                    return false;
                }
                // Equal datetimes are rejected, e.g. the same date with both times at 00:00:00.
                if (startDateTime.Value == endDateTime.Value) {
                    ShowError(sameDateError);
                    return false;
                }
                switch (SelectedOutputMethod) {
                    case "Local":
                        return true;
                    case "Email":
                        // Only checks that an address string is present; its content is not
                        // checked.
                        if (String.IsNullOrEmpty(DestinationEmailCSV)) {
                            ShowError(missingMailError);
                            return false;
                        }
                        break;
                }
                return true;
            }
            if (Step == 2) {
                return true;
            }
            if (Step == 3) {
                return true;
            }
            return false;
        }

        private void StartProcessingReport() {
            // Cached cards are dropped before each run, so the card lookups made after the report
            // arrives fetch fresh data.
            CacheManager.RemoveAllOfType<CardDTO>();
            switch (SelectedOutputMethod) {
                case "Local":
                    SendRequestQuickReportArchiveCommand.Execute(null);
                    break;
                case "Email":
                    SendQuickReportByEmailCommand.Execute(null);
                    break;
            }
        }

        private void ResetErrorMessages() {
            ErrorMessage = null;
        }

        private void ShowPrintTooBigWarning() {
            IsPrintButtonAvailable = false;
        }

        private void DisableExportToPdfButton() {
            IsExportToPdfButtonAvailable = false;
        }

        private void ShowError(String message) {
            ErrorMessage = message;
        }

        private void BringWindowToFront() {
            // Finds the open window whose content has this viewmodel as its DataContext; First
            // throws if there is none.
            Window childWindow = Application.Current.Windows.Cast<Window>().First(w => ((FrameworkElement) w.Content).DataContext == this);
            childWindow.Activate();
            childWindow.SetForegroundWindow();
        }

        private void TryCancelReport(ReportCancellationType cancellationType) {
            // The crawler status is refreshed even when there is nothing to cancel.
            EventWatcherForReports.Instance.RefreshCrawlerStatus();
            // Cancels only a report that exists, has not already succeeded and has no cancel in
            // flight.
            if (ReportId != null && State != ReportReceptionState.Succeeded && !isCancellingReport) {
                // The ID is copied so the callbacks delete the data of the report that was
                // actually cancelled.
                Int32 reportId = ReportId.Value;
                IsBusy = true;
                isCancellingReport = true;
                new CancelReportCommand(reportId.ToString(), cancellationType).Apply(RenvenorContext).AttachErrorHandling(this)
                                                                                             .Subscribe(_ => {
                                                                                                 EventWatcherForReports.Instance.DeleteReportData(reportId);
                                                                                                 IsBusy = false;
                                                                                                 // ReportId is cleared only on success; after a
                                                                                                 // failed cancel it stays set, so a later call can
                                                                                                 // try again.
                                                                                                 ReportId = null;
                                                                                                 isCancellingReport = false;
                                                                                             }, err => {
                                                                                                 IsBusy = false;
                                                                                                 isCancellingReport = false;
                                                                                             });
            }
        }

        private void Instance_WatchedReportsEventRaised(object sender, WatchedReportRaisedEventArgs e) {
            EventWatcherForReports eventWatcherForReports = (EventWatcherForReports) sender;
            // Events for other reports are ignored.
            if (ReportId == e.ReportId) {
                if (e.State == ReportReceptionState.Succeeded) {
                    // Rows are copied out of the watcher before its buffer is deleted.
                    ReportData = eventWatcherForReports.GetReportData(e.ReportId).Select(row => new QuickReportDataRow {EventInfo = row}).ToList();
                    eventWatcherForReports.DeleteReportData(e.ReportId);
                    // A card lookup runs only for rows with a card component whose Id isn't "0".
                    // For example, of three rows with no card, card "0" and card "42", only "42"
                    // is queried. The inner queries are merged, so they run concurrently.
                    Observable.Merge(ReportData.Where(data => data.EventInfo.HasComponentOfType(ComponentType.Card) &&
                                                              data.EventInfo.ComponentOfType(ComponentType.Card).Id != "0")
                                               .ToObservable()
                                               .Select(
                                                   row =>
                                                   new GetCachedCardQuery(RenvenorContext, row.EventInfo.ComponentOfType(ComponentType.Card).Id)
                                                       .Execute()
                                                       .BasicCatch(() => RestResponse.Empty)
                                                       .Do(dto => {
                                                           // Responses that aren't a CardDTO, such as the
                                                           // RestResponse.Empty fallback from BasicCatch, leave
                                                           // CardInfo unset.
                                                           if (dto is CardDTO)
                                                               row.CardInfo = new CardInfo(dto as CardDTO);
                                                       })))
                               .Subscribe(_ => { },
                                          err => DispatcherHelper.SafeDispatch(() => {
                                              // Errors and completion end the same way: the cache
                                              // is cleared and State becomes Succeeded, so the
                                              // report is still shown with whatever card details
                                              // were attached.
                                              CacheManager.RemoveAllOfType<CardDTO>();
                                              State = ReportReceptionState.Succeeded;
                                          }),
                                          () => DispatcherHelper.SafeDispatch(() => {
                                              CacheManager.RemoveAllOfType<CardDTO>();
                                              State = ReportReceptionState.Succeeded;
                                          }));
                }
                else State = e.State;
            }
        }

        private void Instance_OnReportBuildingStatus(Int32 reportId, Int32 numberOfEntries) {
            // Status updates for other reports are ignored.
            if (ReportId != reportId) return;
            // Flags are only turned off here; they come back on at the next Next press, e.g. 1500
            // entries disables both print and PDF export.
            if (numberOfEntries > MAX_REPORT_ENTRIES && IsPrintButtonAvailable) ShowPrintTooBigWarning();
            if (numberOfEntries > MAX_REPORT_ENTRIES && IsExportToPdfButtonAvailable) DisableExportToPdfButton();
        }

        private void ExportManager_TaskFinished(object sender, EventArgs e) {
            // Clears both busy indicators together.
            IsBusy = false;
            IsBusyOverlay = false;
        }

        public void GoToStep(Int32 step) {
            // Out-of-range steps are clamped, e.g. 0 becomes 1 and 5 becomes 4.
            if (step < 1) step = 1;
            if (step > 4) step = 4;
            if (step == 1) {
                ResetErrorMessages();
                // Returning to step 1 clears errors and resets State to Empty, so an earlier
                // Succeeded state can't trigger the jump to step 4 again.
                State = ReportReceptionState.Empty;
            }
            NotifyPropertyChanged("LocalReportMode");
            IsVisiblePreviousButton = step > 1;
            // On step 3 neither Next nor Finish is visible, only Previous; Finish appears only on
            // step 4.
            IsVisibleNextButton = step < 3;
            IsVisibleFinishButton = step == 4;
            // Step is assigned after the button flags, so observers of Step see the buttons
            // already updated.
            Step = step;
            EventWatcherForReports.Instance.RefreshCrawlerStatus();
        }

        public Object Context {
            // Each read returns a new Guid, so no two reads compare equal.
            get { return Guid.NewGuid(); }
        }

        protected override void Dispose(Boolean hardDispose) {
            // The running report is cancelled and the crawler status refreshed before the
            // singleton events are unhooked, then base disposal runs.
            TryCancelReport(ReportCancellationType.GoBackInTheWizard);
            EventWatcherForReports.Instance.RefreshCrawlerStatus();
            EventWatcherForReports.Instance.WatchedReportsEventRaised -= Instance_WatchedReportsEventRaised;
            EventWatcherForReports.Instance.OnReportBuildingStatus -= Instance_OnReportBuildingStatus;
            base.Dispose(hardDispose);
        }
    }
}
