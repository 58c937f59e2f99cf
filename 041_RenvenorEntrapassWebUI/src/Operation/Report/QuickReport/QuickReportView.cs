/*
 * Runs a quick event report as a four-step tab wizard: filter, customize, processing and
 * completed. A cancel button sits in the header. The constructor creates one view model and shares
 * it with every step control, then builds the wizard and wires the handlers. StepChanging checks
 * the filter step and, on a forward move off the customize step, runs the report query.
 * StepChanged loads customize data and switches buttons on or off. StepChanging, ShowCancelDialog,
 * Destroy and CancelReport share the reportAborted flag and the cancelModal field, so an aborted
 * or failed run can step back without asking again.
 */
using System;
using System.Threading.Tasks;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Wizard;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
using Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport.CustomizeStep;
using Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport.FilterStep;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport
{
    public class QuickReportView : TabViewBase
    {
        /// <summary>
        /// Single view model, shared with each step control and read by the command and binding
        /// setup.
        /// </summary>
        QuickReportViewModel viewModel;
        /// <summary>
        /// Last abort confirmation shown, kept so StepChanging can close it once the query finishes
        /// or fails.
        /// </summary>
        NativeWindowViewModel cancelModal;
        /// <summary>
        /// Set to true by CancelReport and after a failed query, and cleared on every forward move;
        /// while true, moving back from the processing step needs no confirmation.
        /// </summary>
        bool reportAborted;

        public QuickReportView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation,
            ViewSubSection.Report, "Quick"))
        {
            Title = SR.QuickReport;
            IsScrollable = false;

            viewModel = new QuickReportViewModel();
            // Lets the view model show or hide the processing step when the local output option
            // changes.
            viewModel.LocalOutputChanged += LocalOutputChanged;

            InitializeComponents();
            // Declared async void and not awaited, so the constructor keeps building the wizard
            // while LoadData runs; the two customize loads run only after it completes.
            InitializedWizardData();
            InitializeWizard();
            InitializeBindings();
            InitializeCommands();

            // Enabled at the start; after InitializeBindings the view model's EnableCancelButton
            // controls it.
            cancelButton.Enabled = true;
            SetActionButtons(wizardControl);
        }

        public override string Help
        {
            get => GetHelpFilePath.QuickReportView;
            set => base.Help = value;
        }

        private async void InitializedWizardData()
        {
            await viewModel.LoadData();
            customizeStepControl.LoadData();
            customizeStepControl.LoadColumnTable();
        }

        private void InitializeBindings()
        {
            // One-way bindings, so the view model decides when Next and Cancel are enabled and
            // clicks never write back.
            this.Binding(viewModel, m => m.EnableNextButton).On(wizardControl.NextButton, t => t.Enabled)
                .OneWay();
            this.Binding(viewModel, m => m.EnableCancelButton).On(cancelButton, t => t.Enabled)
                .OneWay();
        }

        private void InitializeCommands()
        {
            // During processing, cancel calls ShowCancelDialog(true), which only pops the view;
            // any abort prompt then comes from Destroy, which checks for the processing step.
            this.Command(viewModel, m => async () =>
            {
                if (wizardControl.CurrentStep == processStep)
                {
                    ShowCancelDialog(true);
                }
                else
                {
                    Navigation.PopView();
                }
            }).ClickOn(cancelButton, false);

            // Finish simply leaves the view; the report results are already shown on the completed
            // step.
            this.Command(viewModel, m => () =>
            {
                Navigation.PopView();
            }).ClickOn(wizardControl.FinishButton);
        }

        /// <summary>
        /// Asks for confirmation only while the processing step is current; on any other step
        /// options stays untouched.
        /// </summary>
        public override async void Destroy(ViewDestroyOptions options)
        {
            if (wizardControl.CurrentStep == processStep)
            {
                cancelModal = ApplicationContext.Current.WindowManager.GetOkCancelConfirmation(null,
                    SR.AbortReportGeneration,
                    SR.ThisWillStopTheReportFromBeingGeneratedDoYouWantToContinue, true);
                ApplicationContext.Current.WindowManager.Show(cancelModal);
                // WindowResult is read straight after Show, so the code relies on the dialog's
                // result being set by the time Show returns.
                if (cancelModal.WindowResult == ENWindowResult.OK)
                {
                    options.Cancel = false;
                    try
                    {
                        // An OperationCanceledException from canceling the query is expected here
                        // and ignored, because the view is being closed anyway.
                        await CancelReport();
                    }
                    catch (OperationCanceledException)
                    {
                    }
                }
                else
                {
                    // Declining keeps the view open and the report running.
                    options.Cancel = true;
                }
            }
        }

        private async void WizardControl_StepChanged(object sender, WizardStepChangedEventArgs e)
        {
            if (e.CurrentStep == processStep)
            {
                wizardControl.EnablePrevious(true);
            }
            else if (e.CurrentStep == customizeStep)
            {
                // The view stays busy while the customize data loads, and the step control is
                // filled only after that await.
                IsBusy = true;
                await viewModel.LoadStep2Data(CancellationToken);
                customizeStepControl.LoadStep2Data();
                viewModel.SetCustomizeComponentVisibility();
                IsBusy = false;
                // If any of the operator, manual operation, login or input checks is on, the field
                // filter lists only the cardholder name; otherwise it lists all cardholder fields.
                if (viewModel.OperatorCheck || viewModel.ManualOperationCheck || viewModel.LoginCheck || viewModel.InputCheck)
                {
                    customizeStepControl.FieldFilterControl.FillCardHolderFieldModelFieldsInComboBox(FieldFilterComboBoxOptions.CardHolderNameOnly);
                }
                else
                {
                    customizeStepControl.FieldFilterControl.FillCardHolderFieldModelFieldsInComboBox(FieldFilterComboBoxOptions.All);
                }
            }
            else if (e.CurrentStep == completeStep)
            {
                // On the completed step nothing can be canceled and going back is blocked.
                cancelButton.Enabled = false;
                wizardControl.EnablePrevious(false);
            }
        }

        private async void WizardControl_StepChanging(object sender, WizardStepChangingEventArgs e)
        {
            // Reset first, because the wizard reuses the args and only later checks may cancel the
            // move.
            e.Cancel = false;
            if (e.CurrentStep == filterStep)
            {
                var commandModel = new CommandModel
                {
                    Source = viewModel,
                    Validator = new EventReportValidator(viewModel),
                    Widget = filterStepControl,
                };

                // A failed validation cancels the move, but the switch below still runs; a Next
                // from the filter step only clears reportAborted there.
                if (!await Validations.ValidateAsync(commandModel, CancellationToken))
                {
                    e.Cancel = true;
                }
            }

            switch (e.StepDirection)
            {
                case WizardDirection.Previous:
                    // Going back from the processing step while the report is live is held and a
                    // confirmation is shown; after an abort the move goes through.
                    if (e.CurrentStep == processStep && !reportAborted)
                    {
                        e.Cancel = true;
                        ShowCancelDialog();
                    }
                    break;
                case WizardDirection.Next:
                    reportAborted = false;
                    if (e.CurrentStep == customizeStep)
                    {
                        try
                        {
                            // Column order is captured before LoadExcelHeader, which comes next.
                            viewModel.ColumnDisplayOrder = customizeStepControl.GetColumnDisplayOrder();
                            viewModel.LoadExcelHeader();
                            // With local output the results go into the completed step's table; if
                            // the view model set StopReport, e.Cancel keeps the wizard where it
                            // is.
                            if (viewModel.LocalOutput)
                            {
                                viewModel.SelectedColumnsToShow = customizeStepControl.GetMenuItems();

                                await viewModel.ExecuteReportQueryAsync(CancellationToken);

                                if (!viewModel.StopReport)
                                {
                                    eventCompletedControl.LoadTable();
                                    wizardControl.ProcessDone();
                                    this.cancelButton.Enabled = false;
                                    wizardControl.EnablePrevious(false);
                                }

                                e.Cancel = viewModel.StopReport;
                            }
                            else
                            {
                                // Without local output no table is loaded, but going back is still
                                // blocked once the query returns.
                                await viewModel.ExecuteReportQueryAsync(CancellationToken);
                                wizardControl.EnablePrevious(false);
                                e.Cancel = viewModel.StopReport;
                            }

                            // Closes an abort dialog that may have been opened while the query was
                            // running.
                            if (cancelModal != null)
                            {
                                ApplicationContext.Current.WindowManager.Close(cancelModal);
                            }
                            viewModel.LoadResultInfo();
                        }
                        catch (Exception ex)
                        {
                            if (cancelModal != null)
                            {
                                ApplicationContext.Current.WindowManager.Close(cancelModal);
                            }

                            // The flag is set before Previous, so a resulting step change from the
                            // processing step is not held up by the confirmation.
                            reportAborted = true;
                            wizardControl.Previous();
                            wizardControl.EnableNext(true);
                            // The error message is shown only after the wizard has moved back and
                            // Next is enabled again.
                            ApplicationContext.Current.WindowManager.ShowWarning(SR.Error, ex.Message);
                        }
                    }
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Drops this report's id from the application-wide report list before the base class
            // cleans up.
            ApplicationContext.Current.EventsViewModel.ReportItemList.Remove(viewModel.ReportId);
            base.Dispose(disposing);
        }

        private void LocalOutputChanged(object sender, LocalOutputChanged e)
        {
            // Index 2 is the third step passed to the WizardControl, processStep, so local output
            // decides whether the processing page is shown.
            wizardControl.ChangeStepVisibility(2, e.Visibility);
        }

        /// <summary>
        /// With popView true it only leaves the view; otherwise it asks, and on OK cancels the
        /// report, goes back one step and enables Next again.
        /// </summary>
        private async void ShowCancelDialog(bool popView = false)
        {
            if (popView)
            {
                Navigation.PopView();
            }
            else
            {
                cancelModal = ApplicationContext.Current.WindowManager.GetOkCancelConfirmation(null,
                    SR.AbortReportGeneration,
                    SR.ThisWillStopTheReportFromBeingGeneratedDoYouWantToContinue, true);
                ApplicationContext.Current.WindowManager.Show(cancelModal);
                if (cancelModal.WindowResult == ENWindowResult.OK)
                {
                    await CancelReport();
                    wizardControl.Previous();
                    wizardControl.EnableNext(true);
                }
            }
        }

        /// <summary>
        /// Cancels the running query first, then clears its results, and only then marks the run as
        /// aborted.
        /// </summary>
        private async Task CancelReport()
        {
            await viewModel.CancelReportAsync(CancellationToken);
            viewModel.ResetReportResults();
            reportAborted = true;
        }

        public override NWidget GetTopWidget()
        {
            // The header holds only the cancel button.
            return headerPanel;
        }

        public override NWidget GetCenterWidget()
        {
            return wizardControl.GetWidget();
        }

        #region InitializeComponents

        private NStackPanel headerPanel;
        private CSecondaryButton cancelButton;
        private WizardControl wizardControl;
        private WizardStep filterStep;
        private WizardStep customizeStep;
        private WizardStep processStep;
        private WizardStep completeStep;
        private FilterStepControl filterStepControl;
        private CustomizeStepControl customizeStepControl;
        private ProcessingControl processStepControl;
        private EventCompletedControl eventCompletedControl;

        private void InitializeComponents()
        {
            this.headerPanel = new NStackPanel();
            this.headerPanel.UserClass = "HeaderContainer";
            // RightToLeft stacking places the cancel button at the right end of the header.
            this.headerPanel.Direction = ENHVDirection.RightToLeft;

            this.cancelButton = new CSecondaryButton(SR.Cancel);
            cancelButton.VerticalPlacement = ENVerticalPlacement.Center;

            headerPanel.Add(this.cancelButton);
        }

        private void InitializeWizard()
        {
            // All step controls except the processing one get the same view model, so a filter
            // chosen on one step is what later steps read.
            filterStepControl = this.CreateControl(() => new FilterStepControl(viewModel));
            customizeStepControl = this.CreateControl(() => new CustomizeStepControl(viewModel));
            processStepControl = this.CreateControl(() => new ProcessingControl() { Title = SR.GatheringInformationPleaseWait });
            eventCompletedControl = this.CreateControl(() => new EventCompletedControl(viewModel));

            filterStep = new WizardStep(SR.FilterSelection, filterStepControl.GetWidget());
            customizeStep = new WizardStep(SR.Customize, customizeStepControl.GetWidget());
            // Only this step is flagged as a processing page; it shows a wait message while the
            // query runs.
            processStep = new WizardStep(SR.Processing, processStepControl.GetWidget(), isProcessingPage: true);
            completeStep = new WizardStep(SR.Completed, eventCompletedControl.GetWidget());
            
            // The order of the steps here sets the indices used elsewhere, such as index 2 in
            // LocalOutputChanged.
            wizardControl = new WizardControl(false, filterStep, customizeStep, processStep, completeStep);
            wizardControl.GetWidget().AddUserClass("QuickReportWizardContainer");
            
            // Both handlers are attached after every step exists, since they compare e.CurrentStep
            // with these fields.
            wizardControl.StepChanged += WizardControl_StepChanged;
            wizardControl.StepChanging += WizardControl_StepChanging;
        }

        #endregion
    }
}
