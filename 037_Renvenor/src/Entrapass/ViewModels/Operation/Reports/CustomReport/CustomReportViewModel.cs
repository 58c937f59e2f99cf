/*
 * Runs a three-step report wizard. In step 1 the user picks a report, a date and time range, and
 * an output method. Next validates that input. For the local method it hands the view model to
 * SendRequestReportArchiveCommand. For email it sends a REST request and jumps to step 3 when the
 * request succeeds. Local results arrive through events on the EventWatcherForReports singleton,
 * matched on ReportId; a Ready state stores the data and moves the wizard to step 3. Previous and
 * Cancel send a cancel request for the active ReportId. The constructor subscribes the event
 * handlers and Dispose removes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using Indeed.Commands;
using Indeed.Helpers;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Commands.Reports;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Reports;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.CustomReport
{
    public class CustomReportViewModel : ChildWindowViewModelBase, IExternalWindowDataContext
    {
        #region Constants

        /// <summary>
        /// Compared with a strict greater-than, so a report of exactly 1000 entries keeps printing
        /// and PDF export, while 1001 turns both off.
        /// </summary>
        private const int MAX_REPORT_ENTRIES = 1000; //UI will hang with greater ammount of entries

        #endregion

        #region Private members

        /// <summary>
        /// Filled once in Load and only handed out as read-only wrappers.
        /// </summary>
        private readonly List<string> availableOutputMethods;
        private readonly List<string> availableOutputFormats;
        /// <summary>
        /// Supplies the report and event-type lists; its runtime type decides IsQuickReportMode and
        /// therefore DocumentTitle.
        /// </summary>
        private readonly ReportInformationSource informationSource;

        #endregion

        #region Public ViewModels

        public ReportExporterViewModel ReportExporterViewModel
        {
            // The default factory creates the exporter lazily on first read, passing this view
            // model as its owner.
            get { return GetValue(() => ReportExporterViewModel, () => new ReportExporterViewModel(this)); }
            set { SetValue(() => ReportExporterViewModel, value); }
        }

        #endregion

        #region Properties

        public string HelpKey
        {
            get { return GetValue(() => HelpKey); }
            private set { SetValue(() => HelpKey, value); }
        }

        /// <summary>
        /// EventInfo models that are loaded from reception entries and returned from EventWatcherForReports.
        /// </summary>
        public ICollection<EventInfo> ReportData
        {
            get { return GetValue(() => ReportData); }
            set { SetValue(() => ReportData, value); }
        }

        public ICollection<ReportInfo> AvailableReports
        {
            // Builds a new list sorted by Description on every read, so each binding gets its own
            // ordered copy.
            get { return informationSource.AvailableReports.OrderBy(x => x.Description).ToList();}
        }

        public ICollection<EventType> AvailableEventTypes
        {
            // Wraps the source's list read-only rather than copying it.
            get { return informationSource.AvailableEventTypes.AsReadOnly(); }
        }

        public ICollection<string> AvailableOutputMethods
        {
            get { return availableOutputMethods.AsReadOnly(); }
        }

        public ICollection<string> AvailableOutputFormats
        {
            get { return availableOutputFormats.AsReadOnly(); }
        }

        public ReportInfo SelectedReport
        {
            get { return GetValue(() => SelectedReport); }
            set { SetValue(() => SelectedReport, value); }
        }

        public EventType SelectedEventType
        {
            get { return GetValue(() => SelectedEventType); }
            set { SetValue(() => SelectedEventType, value); }
        }

        public string SelectedOutputMethod
        {
            get { return GetValue(() => SelectedOutputMethod); }
            // LocalReportMode is computed from this value, so its change notification has to be
            // raised here by hand.
            set { SetValue(() => SelectedOutputMethod, value); NotifyPropertyChanged(()=> LocalReportMode); }
        }

        public bool LocalReportMode
        {
            // Exact, case-sensitive match against the same literal Load and the radio setters use.
            get { return SelectedOutputMethod == "Local"; }
        }
        /// <summary>
        /// Property for UI binding of the OutputPanel. Sets or returns bool corresponding to SelectedOutputMethod.
        /// </summary>
        public bool IsLocalOutputMethodSelected
        {
            get { return SelectedOutputMethod == "Local"; }
            // Unchecking stores an empty string, which matches neither "Local" nor "Email", so the
            // switches in ValidateStep and NextButtonCommand fall through and do nothing.
            set { SelectedOutputMethod = value ? "Local" : ""; }
        }
        /// <summary>
        /// Property for UI binding of the OutputPanel. Sets or returns bool corresponding to SelectedOutputMethod.
        /// </summary>
        public bool IsEmailOutputMethodSelected
        {
            get { return SelectedOutputMethod == "Email"; }
            // Same radio-button pattern as the local flag; checking one method replaces the other.
            set { SelectedOutputMethod = value ? "Email" : ""; }
        }

        public string SelectedOutputFormat
        {
            get { return GetValue(() => SelectedOutputFormat); }
            set { SetValue(() => SelectedOutputFormat, value); }
        }

        public ReportFormat ReportFormat
        {
            // Defaults to PDF; this enum, not the SelectedOutputFormat string, is what the email
            // command sends.
            get { return GetValue(() => ReportFormat, () => ReportFormat.PDF); }
            set { SetValue(() => ReportFormat, value); }
        }

        public DateTime StartDate
        {
            get { return GetValue(() => StartDate); }
            set { SetValue(() => StartDate, value); }
        }

        public DateTime EndDate
        {
            get { return GetValue(() => EndDate); }
            set { SetValue(() => EndDate, value); }
        }

        public TimeSpan? StartTime
        {
            // Nullable so an empty time can be held; a null here makes GetFullStartDate report
            // itself invalid.
            get { return GetValue(() => StartTime, () => new TimeSpan(0, 0, 0)); }
            set { SetValue(() => StartTime, value); }
        }

        public TimeSpan? EndTime
        {
            // Defaults to 23:59:59, so the default today-to-today range covers the whole day and
            // passes the same-date check.
            get { return GetValue(() => EndTime, () => new TimeSpan(23, 59, 59)); }
            set { SetValue(() => EndTime, value); }
        }

        public string DestinationEmailCSV
        {
            get { return GetValue(() => DestinationEmailCSV); }
            set { SetValue(() => DestinationEmailCSV, value); }
        }

        public ReportReceptionState State
        {
            get { return GetValue(() => State); }
            set { SetValue(() => State, value); }
        }

        /// <summary>
        /// Assigning a value while State is CanEdit moves State to Requested. A successful cancel
        /// in TryCancelReport sets it back to null.
        /// </summary>
        public int? ReportId
        {
            get { return GetValue(() => ReportId); }
            set { SetValue(() => ReportId, value); }
        }

        /// <summary>
        /// Step value that is used in OutputPanel and ProgressPanel Visibility properties.
        /// </summary>
        public int Step
        {
            // Starts at 1; GoToStep keeps it within 1 to 3.
            get { return GetValue(() => Step, () => 1); }
            set { SetValue(() => Step, value); }
        }

        /// <summary>
        /// Corresponds to Step == 3 and LocalOutputMethod.
        /// </summary>
        public bool IsExportPrintPanelAvailable
        {
            get
            {
                // The change notification comes from the observer set up in
                // InitObservableProperties on State, Step and SelectedOutputMethod.
                return Step == 3 && LocalReportMode;
            }
        }

        public bool IsVisibleFinishButton
        {
            get { return GetValue(() => IsVisibleFinishButton); }
            private set { SetValue(() => IsVisibleFinishButton, value); }
        }

        public bool IsVisiblePreviousButton
        {
            get { return GetValue(() => IsVisiblePreviousButton); }
            private set { SetValue(() => IsVisiblePreviousButton, value); }
        }

        public bool IsVisibleNextButton
        {
            // Visible by default because the wizard opens on step 1; GoToStep afterwards shows it
            // only below step 2.
            get { return GetValue(() => IsVisibleNextButton, () => true); }
            private set { SetValue(() => IsVisibleNextButton, value); }
        }

        public bool IsPrintButtonAvailable
        {
            get { return GetValue(() => IsPrintButtonAvailable, () => true); }
            private set
            {
                SetValue(() => IsPrintButtonAvailable, value);
                // The new flag is passed on to the exporter through the dispatcher helper as well
                // as being stored here.
                DispatcherHelper.SafeDispatch(() =>
                                                  {
                                                      if (ReportExporterViewModel != null)
                                                          ReportExporterViewModel.IsPrintButtonEnabled = value;
                                                  });
            }
        }

        public bool IsExportToPdfButtonAvailable
        {
            get { return GetValue(() => IsExportToPdfButtonAvailable, () => true); }
            private set
            {
                SetValue(() => IsExportToPdfButtonAvailable, value);
                DispatcherHelper.SafeDispatch(() =>
                    {
                        if (ReportExporterViewModel != null)
                        {
                                ReportExporterViewModel.IsExportToPdfButtonAvailable = value;
                                // Also refreshes the exporter's document title, so exports are
                                // labelled as a quick or a custom report.
                                ReportExporterViewModel.ExportDocumentContext.Title = DocumentTitle;
                        }
                    });
            }
        }

        /// <summary>
        /// Used for displaying the number of entries processed/left/failed returned from EventWatcherForReports.
        /// </summary>
        public int ItemsProcessedCount
        {
            get { return GetValue(() => ItemsProcessedCount, () => 0); }
            set { SetValue(() => ItemsProcessedCount, value); }
        }
        
        /// <summary>
        /// String for UI binding of the ErrorMessage white textbox in OutputPanel.
        /// </summary>
        public string ErrorMessage
        {
            get { return GetValue(() => ErrorMessage); }
            set { SetValue(() => ErrorMessage, value); }
        }

        public bool IsQuickReportMode
        {
            // Decided purely by the runtime type of the information source passed to the
            // constructor.
            get { return informationSource is QuickReportInformationSource; }
        }

        //use for BusyOverlay while generating a full page PDF
        public bool IsBusyOverlay
        {
            get { return GetValue(() => IsBusyOverlay); }
            private set { SetValue(() => IsBusyOverlay, value); }
        }

        #region Dynamic Resources

        /// <summary>
        /// Each of these resource properties looks its text up again on every read instead of
        /// caching it.
        /// </summary>
        private string missingMailError
        {
            get { return ResourceExtensions.GetResource("EventsReportView", "MissingMailError"); }
        }

        private string reportMailError
        {
            get { return ResourceExtensions.GetResource("EventsReportView", "ReportMailError"); }
        }

        private string endDateIsSuperiorError
        {
            get { return ResourceExtensions.GetResource("EventsReportView", "EndDateIsSuperiorError"); }
        }

        private string sameDateError
        {
            get { return ResourceExtensions.GetResource("EventsReportView", "SameDateError"); }
        }

        private string startDateWrongFormat
        {
            get { return ResourceExtensions.GetResource("EventsReportView", "StartDateWrongFormat"); }
        }

        private string endDateWrongFormat
        {
            get { return ResourceExtensions.GetResource("EventsReportView", "EndDateWrongFormat"); }
        }

        private string bothDatesWrongFormat
        {
            get { return ResourceExtensions.GetResource("EventsReportView", "BothDatesWrongFormat"); }
        }

        public string DocumentTitle
        {
            get
            {
                // Chooses between the two resource entries based on IsQuickReportMode.
                return IsQuickReportMode ? 
                                            ResourceExtensions.GetResource("ReportsInfoView", "QuickReport", "Content")
                                            :ResourceExtensions.GetResource("ReportsInfoView", "CustomReport", "Content");
            }
        }

        #endregion

        #endregion

        #region Commands

        public ICommand NextButtonCommand
        {
            get
            {
                return CommandProvider.Get("NextButtonCommand", builder => builder.Execute(() =>
                    {
                        // Clears any old error first, so a message only stays up if this
                        // validation fails again.
                        ResetErrorMessages();
                        if (!ValidateStep()) return;
                        // Re-enables print and PDF export before a new request, because an earlier
                        // oversized report may have turned them off.
                        IsPrintButtonAvailable = true;
                        IsExportToPdfButtonAvailable = true;
                        switch (SelectedOutputMethod)
                        {
                            case "Local":
                                // True only when Step is 1. The local path does not change Step
                                // here; step 3 is reached later, when State turns Ready.
                                if (Step + 1 == 2) //Step up caused by Local is requested by this command, but not executed.
                                    SendRequestReportArchiveCommand.Execute(null);
                                break;
                            case "Email":
                                // Email is sent only from step 1; the subscription in
                                // SendReportByEmailCommand moves to step 3 when the response is
                                // not an error.
                                if (Step == 1) //Step up caused by Email is executed by this command.
                                    SendReportByEmailCommand.Execute(null);
                                break;
                            default:
                                break;
                        }
                    }));
            }
        }

        void ResetErrorMessages()
        {
            ErrorMessage = null;
        }

        /// <summary>
        /// Adds the time of day to the date, e.g. a date at midnight plus 08:30 gives that day at
        /// 08:30. A null time gives the bare date with IsValid false.
        /// </summary>
        public DateTimeResult GetFullStartDate()
        {
            if (StartTime.HasValue)
            {
                return new DateTimeResult() { IsValid = true, Value = StartDate + StartTime.Value };
            }
            else return new DateTimeResult() { IsValid = false, Value = StartDate };
        }
        /// <summary>
        /// Mirror of GetFullStartDate for the end of the range.
        /// </summary>
        public DateTimeResult GetFullEndDate()
        {
            if (EndTime.HasValue)
            {
                return new DateTimeResult() { IsValid = true, Value = EndDate + EndTime.Value };
            }
            else return new DateTimeResult() { IsValid = false, Value = EndDate };
        }

        /// <summary>
        /// Validates the current step before going to the next one.
        /// Shows an Error message if validation fails.
        /// </summary>
        /// <returns>True when validation is successful, False when it fails</returns>
        bool ValidateStep()
        {
            // Checks run in order: format of both dates, format of each date, order, then
            // equality, so only the first failure is reported. The defaults give start D 00:00:00
            // and end D 23:59:59, which pass.
            if (Step == 1)
            {
                DateTimeResult start = GetFullStartDate();
                DateTimeResult end = GetFullEndDate();

                if (!start.IsValid && !end.IsValid)
                {
                    ShowError(bothDatesWrongFormat);
                    return false;
                }
                else if (!start.IsValid)
                {
                    ShowError(startDateWrongFormat);
                    return false;
                } 
                else if (!end.IsValid)
                {
                    ShowError(endDateWrongFormat);
                    return false;
                }
                else if (start.Value > end.Value)
                {
                    // A start later than the end fails here; an end time of 00:00:00 on the start
                    // date instead fails the equality check below.
                    ShowError(endDateIsSuperiorError);
                    return false;
                }
                else if (start.Value == end.Value)
                {
                    ShowError(sameDateError);
                    return false;
                }
                else
                {
                    // The local method needs nothing more. Email needs only a non-empty address
                    // string, whose contents are not checked.
                    switch (SelectedOutputMethod)
                    {
                        case "Local":
                            break;
                        case "Email":
                            if (string.IsNullOrEmpty(DestinationEmailCSV))
                            {
                                ShowError(missingMailError);
                                return false;
                            }
                            
                            break;
                    }
                    return true;
                }
            }
            
            else if(Step == 2)
            {
                // Step 2 always passes. Any other step falls through to false, so Next does
                // nothing on step 3.
                return true;
            }

            return false;
        }

        public ICommand PreviousButtonCommand
        {
            get
            {
                return CommandProvider.Get("PreviousButtonCommand", builder => builder.Execute(() =>
                    {
                        // From step 3 the wizard returns straight to step 1. From step 1, Step - 1
                        // is 0, which GoToStep clamps back to 1.
                        if (Step == 3)
                            GoToStep(1);
                        else
                            GoToStep(Step - 1);

                        // Runs after the step change; it does nothing when no ReportId is set.
                        TryCancelReport(ReportCancellationType.UserCanceled);
                    }));
            }
        }

        public ICommand CancelButtonCommand
        {
            get
            {
                return CommandProvider.Get("CancelButtonCommand", builder => builder.Execute(() =>
                    {
                        // The cancel request is started before the window is closed.
                        TryCancelReport(ReportCancellationType.UserCanceled);
                        ConfirmAndCloseCommand.Execute(null);
                    }));
            }
        }

        public ICommand FinishButtonCommand
        {
            get
            {
                return CommandProvider.Get("FinishButtonCommand", builder => builder.Execute(() => ConfirmAndCloseCommand.Execute(null)));
            }
        }

        public ICommand SendRequestReportArchiveCommand
        {
            get
            {
                return CommandProvider.Get("SendRequestReportArchiveCommand", builder => builder.Execute(() =>
                {
                    // A fresh command object is built on every execution and applied to this view
                    // model.
                    var cmd = new SendRequestReportArchiveCommand();
                    cmd.Apply(this);
                }));
            }
        }
        
        void ShowError(string message)
        {
            ErrorMessage = message;
        }

        public ICommand SendReportByEmailCommand
        {
            get
            {
                return CommandProvider.Get("SendReportByEmailCommand", builder => builder.Execute(() =>
                    {
                        // Cleared by the error callback or by completion, so the busy state ends
                        // on either path.
                        IsBusy = true;

                        // Builds the full start and end from the date and time fields and sends
                        // the selected report's ID, the address string and the ReportFormat enum.
                        var command = new SendReportByEmailServiceCommand(SelectedReport.ID, GetFullStartDate().Value, GetFullEndDate().Value, DestinationEmailCSV, ReportFormat);
                        var observable = command.Apply(RenvenorContext);

                        observable.Subscribe(
                            (IRestResponse response) =>
                                {
                                    // A StandardErrorDTO arriving as a normal response still
                                    // counts as a failure; only other responses advance to step 3.
                                    if (response is StandardErrorDTO)
                                        ShowError(reportMailError);
                                    else
                                        GoToStep(3);
                                },
                            err =>
                                {
                                    ShowError(reportMailError);
                                    IsBusy = false;
                                },
                            () => IsBusy = false);
                    }));
            }
        }

        #endregion

        #region Constructors

        public CustomReportViewModel(ReportInformationSource informationSource, string helpKey)
        {
            // The lists must exist before Load fills them, and State starts as CanEdit before the
            // property observers are set up.
            HelpKey = helpKey;
            this.informationSource = informationSource;
            availableOutputMethods = new List<string>();
            availableOutputFormats = new List<string>();
            State = ReportReceptionState.CanEdit;
            InitObservableProperties();
            Load();

            // The watcher is a shared singleton that keeps these handlers, which is why Dispose
            // has to unsubscribe them.
            EventWatcherForReports.Instance.WatchedReportsEventRaised += Instance_WatchedReportsEventRaised;
            EventWatcherForReports.Instance.OnReportBuildingStatus += Instance_OnReportBuildingStatus;
            NotifyPropertyChanged(() => IsQuickReportMode);
        }

        private void Load()
        {
            availableOutputMethods.Add("Email");
            availableOutputMethods.Add("Local");

            availableOutputFormats.Add("PDF");
            availableOutputFormats.Add("Excel");

            // Defaults the method to local and the format to PDF.
            SelectedOutputMethod = "Local";
            SelectedOutputFormat = "PDF";
            // Picks the event type whose Type is Alarms when the list is non-empty.
            if (AvailableEventTypes != null && !AvailableEventTypes.Empty())
                SelectedEventType = AvailableEventTypes.First(et => et.Type == ReportEventType.Alarms);

            // Because AvailableReports is sorted, the default is the report whose description
            // comes first alphabetically.
            if (AvailableReports != null && !AvailableReports.Empty())
                SelectedReport = AvailableReports.First();

            // Together with the default times, both dates set to today give a range from midnight
            // to 23:59:59.
            StartDate = DateTime.Today;
            EndDate = DateTime.Today;

            // Called after the defaults are in place.
            base.Load();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// For new EventWatcherForReports ID match arrived, copy data to the binded field and clear the received data in EventWatcher 
        /// and update state property.
        /// </summary>
        void Instance_WatchedReportsEventRaised(object sender, WatchedReportRaisedEventArgs e)
        {
            // The sender is cast straight to the watcher so its stored data can be read and
            // removed.
            var eventWatcher = (EventWatcherForReports) sender;

            // Only events for the current ReportId touch ReportData; a null ReportId matches
            // nothing.
            if (ReportId != null && e.ReportId == ReportId.GetValueOrDefault())
            {
                if (e.State == ReportReceptionState.Ready)
                {
                    // The data is copied out first, then deleted from the watcher so it no longer
                    // holds it.
                    ReportData = eventWatcher.GetReportData(e.ReportId);
                    eventWatcher.DeleteReportData(e.ReportId);
                }
            }

            State = e.State;
        }

        void Instance_OnReportBuildingStatus(int reportId, int numberOfEntries)
        {
            // Ignores status updates for other reports and any update while ReportId is null.
            if (ReportId != reportId) return;

            // E.g. 1500 entries exceeds 1000 and turns printing off; the flag check makes this
            // happen only once per request.
            if (numberOfEntries > MAX_REPORT_ENTRIES && IsPrintButtonAvailable)
                ShowPrintTooBigWarning();
            if (numberOfEntries > MAX_REPORT_ENTRIES && IsExportToPdfButtonAvailable)
                DisableExportToPdfButton();
        }

        void ShowPrintTooBigWarning()
        {
            IsPrintButtonAvailable = false;
        }

        void DisableExportToPdfButton()
        {
            IsExportToPdfButtonAvailable = false;
        }

        #endregion

        #region Initialization

        void InitObservableProperties()
        {
            // A new ReportId while editing marks the report as Requested.
            this.ObserveProperty(() => ReportId)
                .Where(_ => State == ReportReceptionState.CanEdit)
                .Subscribe(_ => State = ReportReceptionState.Requested);

            // Ready is what moves the local path to step 3.
            this.ObserveProperty(() => State)
                 .Where(_ => State == ReportReceptionState.Ready)
                 .Do(_ => GoToStep(3))
                 .SilentSubscribe();

            // IsExportPrintPanelAvailable has no backing value, so it is re-notified whenever one
            // of its inputs changes.
            this.ObserveProperties(() => State,
                                   () => Step,
                                   () => SelectedOutputMethod)
                .Subscribe( _ => NotifyPropertyChanged(() => IsExportPrintPanelAvailable));
        }

        protected override void Dispose(bool hardDispose)
        {
            // Unsubscribing stops the singleton from calling back into a disposed view model.
            EventWatcherForReports.Instance.WatchedReportsEventRaised -= Instance_WatchedReportsEventRaised;
            EventWatcherForReports.Instance.OnReportBuildingStatus -= Instance_OnReportBuildingStatus;
            base.Dispose(hardDispose);
        }

        public void GoToStep(int step)
        {
            // Clamps out-of-range input, e.g. 0 becomes 1 and 4 becomes 3.
            if (step < 1)
                step = 1;

            if (step > 3)
                step = 3;

            if (step == 1)
            {
                // Revert back to prestate, clear error messages.
                ResetErrorMessages();

                // Returning to CanEdit lets the next ReportId assignment move State to Requested
                // again.
                State = ReportReceptionState.CanEdit;
            }

            NotifyPropertyChanged(() => LocalReportMode);
            IsVisiblePreviousButton = step > 1;
            // Next appears only on step 1 and Finish only on step 3, so step 2 shows just
            // Previous.
            IsVisibleNextButton = step < 2;
            IsVisibleFinishButton = step == 3;
            // Assigned last, after the button flags are updated.
            Step = step;
        }

        #endregion

        #region Event handling

        void ExportManager_TaskFinished(object sender, EventArgs e)
        {
            // Clears both the general busy flag and the PDF overlay.
            IsBusy = false;
            IsBusyOverlay = false;
        }

        #endregion

        #region Request actions

        /// <summary>
        /// Executes a command that sends Cancel to the corresponding ID via the server.
        /// </summary>
        void TryCancelReport(ReportCancellationType cancellationType)
        {
            // With no active report there is nothing to cancel and IsBusy is left alone.
            if (ReportId == null)
                return;

            IsBusy = true;
            // The server request takes the ID as a string.
            var request = new CancelReportCommand(ReportId.Value.ToString(), cancellationType).Apply(RenvenorContext);
            request.AttachErrorHandling(this, true, "TryCancelReport").Subscribe(
                _ =>
                    {
                        IsBusy = false;
                        // ReportId is cleared only on success; after an error it stays set, so a
                        // later cancel tries again.
                        ReportId = null;
                    }, err => IsBusy = false);
        }

        #endregion

        #region IExternalWindowDataContext

        public object Context
        {
            // Returns a new Guid on every read, so two reads never compare equal.
            get { return Guid.NewGuid(); }
        }

        /// <summary>
        /// Finds a window which holds this viewModel and attempts to make it foreground.
        /// </summary>
        void BringWindowToFront()
        {
            // Finds the window whose content has this instance as its DataContext, by reference.
            var targetWindow =
                    Application.Current.Windows
                            .Cast<Window>()
                            .First(w => ReferenceEquals(((FrameworkElement) w.Content).DataContext, this));
            targetWindow.Activate();
            // Activate is followed by a foreground request to bring the window to the front.
            targetWindow.SetForegroundWindow();
        }

        #endregion
    }
}
