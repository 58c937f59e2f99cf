/*
 * Runs a four-step wizard for building a cardholder report: report type, customize, processing and
 * completed. The constructor builds the controls, binds the view model's EnableNextButton to the
 * wizard's Next button and routes the header cancel button to CancelButton_Click. Created loads
 * view-model data, then fills the first two step controls. StepChanging sets button states and
 * asks for confirmation when the user backs out of processing. StepChanged runs the query on the
 * processing step and moves on to the completed step unless the run was cancelled, with the cancel
 * flag and cancelModal shared between the dialog code and that async query.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Threading;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Wizard;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder
{
    public class CardHolderReportView : TabViewBase
    {
        private readonly CardHolderReportViewModel viewModel;
        /// <summary>
        /// Last confirmation dialog shown; kept so StepChanged can close it if the query finishes
        /// while the prompt is still open.
        /// </summary>
        private NativeWindowViewModel cancelModal;
        /// <summary>
        /// Set when the user confirms an abort, so the Previous step that the dialog itself
        /// triggers does not prompt again; any Next step clears it.
        /// </summary>
        private bool cancel;
        #region controls
        private WizardStep reportTypePage;
        private WizardStep customizePage;
        private WizardStep processingPage;
        private WizardStep completedPage;
        private WizardControl wizardControl;
        private ReportTypeControl cardHolderReportTypeControl;
        private CustomizeControl customizeCardHolderReportControl;
        private ProcessingControl processingControl;
        private CompletedControl completedControl;
        private NStackPanel headerPanel;
        private CSecondaryButton cancelButton;
        #endregion
        /// <summary>
        /// Controls must exist before SetBindings, InitializeCommands and SetActionButtons, because
        /// all three reference wizardControl or cancelButton.
        /// </summary>
        public CardHolderReportView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Report, ViewSubSection.Cardholder.ToString()))
        {
            viewModel = new CardHolderReportViewModel();
            InitializeComponents();
            SetBindings();
            InitializeCommands();
            Title = SR.CardholderReport;
            SetActionButtons(wizardControl);
        }

        #region Overrides
        public override string Help { get => GetHelpFilePath.CardholderReportView; set => base.Help = value; }
        /// <summary>
        /// IsBusy stays true from the start of the first load until both step controls are filled.
        /// Only the door load gets the view's cancellation token.
        /// </summary>
        public override async void Created()
        {
            base.Created();
            IsBusy = true;
            await viewModel.LoadData(default(CancellationToken));
            await viewModel.LoadDoorData(CancellationToken);
            cardHolderReportTypeControl.LoadData();
            customizeCardHolderReportControl.LoadData();
            IsBusy = false;
        }

        public override NWidget GetCenterWidget() => wizardControl.GetWidget();

        public override NWidget GetTopWidget() => headerPanel;

        private void AssignEventHandlers()
        {
            wizardControl.StepChanging += WizardControl_StepChanging;
            wizardControl.StepChanged += WizardControl_StepChanged;
        }

        /// <summary>
        /// Only the processing step needs confirmation to close. OK cancels the work and lets the
        /// close go ahead. Any other result sets options.Cancel and keeps the view open.
        /// </summary>
        public override void Destroy(ViewDestroyOptions options)
        {
            if (wizardControl.CurrentStep == processingPage)
            {
                cancelModal = ApplicationContext.Current.WindowManager.GetOkCancelConfirmation(
                null,
                SR.AbortReportGeneration,
                SR.ThisWillStopTheReportFromBeingGeneratedDoYouWantToContinue,
                true);

                ApplicationContext.Current.WindowManager.Show(cancelModal);

                if (cancelModal.WindowResult == ENWindowResult.OK)
                {
                    Cancel(false);
                    options.Cancel = false;
                }
                else
                {
                    options.Cancel = true;
                }
            }
        }
        #endregion

        #region Events
        private void WizardControl_StepChanging(object sender, WizardStepChangingEventArgs e)
        {
            // These branches use the step being left (CurrentStep), not the step being entered.
            switch (e.StepDirection)
            {
                case WizardDirection.Next:
                    cancel = false;
                    // Leaving processing or completed disables the cancel button. Leaving
                    // completed also blocks Previous.
                    if (e.CurrentStep == processingPage)
                    {
                        cancelButton.Enabled = false;
                    }
                    else if (e.CurrentStep == completedPage)
                    {
                        cancelButton.Enabled = false;
                        wizardControl.EnablePrevious(false);
                    }
                    else
                    {
                        cancelButton.Enabled = true;
                    }

                    // Rebuilds the customize table only when the report type changed. For example,
                    // pick type A and go forward (table loaded, previous type = A), then go back
                    // and keep A: no reload. Switching to B reloads it.
                    if (e.NextStep == customizePage && viewModel.ReportType != viewModel.PreviousReportType)
                    {
                        customizeCardHolderReportControl.LoadReportTableControl();
                        viewModel.PreviousReportType = viewModel.ReportType;
                    }

                    break;
                case WizardDirection.Previous:
                    // Backing out of processing before any abort hands over to ShowCancelDialog,
                    // which vetoes this step change and moves back itself only if the user
                    // confirms.
                    if (e.CurrentStep == customizePage)
                    {
                        customizeCardHolderReportControl.Cancel(true);
                    }
                    else if (e.CurrentStep == processingPage && !cancel)
                    {
                        ShowCancelDialog(false, e);
                    }
                    else
                    {
                        cancelButton.Enabled = true;
                    }
                    break;

                // Finish closes the view with a Cancel result.
                case WizardDirection.Finish:
                    Navigation.PopView(ENWindowResult.Cancel, null);
                    break;
            }
        }

        private async void WizardControl_StepChanged(object sender, WizardStepChangedEventArgs e)
        {
            if (e.CurrentStep == customizePage)
            {
                wizardControl.EnablePrevious(true);
            }
            else if (e.CurrentStep == processingPage)
            {
                wizardControl.EnablePrevious(true);
                viewModel.EnableNextButton = false;
                // Token captured before the await, so the check after the query tests the same
                // token the query ran with.
                var cancel = CancellationToken;
                // Column choices and their order are copied from the customize control into the
                // view model before the query reads them.
                viewModel.SelectedColumnsToShow = customizeCardHolderReportControl.GetMenuItems();
                viewModel.ColumnDisplayOrder = customizeCardHolderReportControl.GetColumnDisplayOrder();
                await viewModel.ExecuteReportQueryAsync(cancel);
                // A prompt left open by Destroy or ShowCancelDialog is closed once the query
                // returns.
                if (cancelModal != null)
                {
                    ApplicationContext.Current.WindowManager.Close(cancelModal);
                }
                // The completed table is loaded before moving forward, so the step shows data when
                // it appears. A cancelled run stays on its step and keeps Next disabled.
                if (!cancel.IsCancellationRequested)
                {
                    viewModel.EnableNextButton = true;
                    completedControl.LoadTable();
                    wizardControl.Next();
                    wizardControl.EnablePrevious(false);
                    cancelButton.Enabled = false;
                }
                // Runs whether or not the run was cancelled.
                viewModel.LoadResultInfo();
            }
        }
        #endregion

        private void SetBindings()
        {
            // One-way: the view model drives the Next button's Enabled state, and the button never
            // writes back.
            this.Binding(viewModel, m => m.EnableNextButton)
               .On(wizardControl.NextButton, t => t.Enabled)
               .OneWay(true);
        }

        private void InitializeCommands()
        {
            this.Command(viewModel, m => new Action(() =>
            {
                CancelButton_Click();
            }))
                .ClickOn(cancelButton, true);
        }

        private void Report_Finished(object sender, NEventArgs e)
        {
            wizardControl.ProcessDone();
        }

        /// <summary>
        /// On the processing step the view is popped without asking here. On other steps the
        /// controls are cancelled first, then the view is popped.
        /// </summary>
        private void CancelButton_Click()
        {
            if (wizardControl.CurrentStep == processingPage)
            {
                ShowCancelDialog(true);
            }
            else
            {
                Cancel(false);
                Navigation.PopView(ENWindowResult.Cancel, null);
            }
        }

        /// <summary>
        /// With popView true, no dialog is shown. Otherwise the pending step change is vetoed, and
        /// only an OK leads to the wizard being moved back in code.
        /// </summary>
        private void ShowCancelDialog(bool popView = false, WizardStepChangingEventArgs e = null)
        {
            if (popView)
            {
                Navigation.PopView(ENWindowResult.Cancel, null);
            }
            else
            {
                if (e != null)
                {
                    e.Cancel = true;
                }
                cancelModal = ApplicationContext.Current.WindowManager.GetOkCancelConfirmation(
                null,
                SR.AbortReportGeneration,
                SR.ThisWillStopTheReportFromBeingGeneratedDoYouWantToContinue,
                true);

                ApplicationContext.Current.WindowManager.Show(cancelModal);

                if (cancelModal.WindowResult == ENWindowResult.OK)
                {
                    Cancel(true);
                    // Set before Previous is called, so the nested StepChanging for that move
                    // takes the plain branch instead of reopening this dialog.
                    cancel = true;
                    // Results are reset before the wizard moves back, and Next is re-enabled so
                    // the user can run the report again.
                    viewModel.ResetReportResults();
                    wizardControl.Previous();
                    wizardControl.EnableNext(true);
                }
            }
        }

        private void InitializeComponents()
        {
            // RightToLeft places the cancel button from the right edge of the header.
            headerPanel = new NStackPanel
            {
                UserClass = "HeaderContainer",
                Direction = ENHVDirection.RightToLeft
            };

            cancelButton = new CSecondaryButton(SR.Cancel)
            {
                VerticalPlacement = ENVerticalPlacement.Top
            };
            headerPanel.Add(cancelButton);

            cardHolderReportTypeControl = CreateControl(() => new ReportTypeControl(this.viewModel));
            customizeCardHolderReportControl = CreateControl(() => new CustomizeControl(this.viewModel));
            processingControl = CreateControl(() => new ProcessingControl((ReportViewModel)viewModel)
            {
                Title = SR.GatheringInformationPleaseWait
            });
            completedControl = CreateControl(() => new CompletedControl(viewModel));

            reportTypePage = new WizardStep(SR.ReportType, cardHolderReportTypeControl.GetWidget(), false);
            customizePage = new WizardStep(SR.Customize, customizeCardHolderReportControl.GetWidget(), false);
            processingPage = new WizardStep(SR.Processing, processingControl.GetWidget(), true);
            completedPage = new WizardStep(SR.Completed, completedControl.GetWidget(), false);

            // Step order here is the wizard's navigation order. Next starts disabled until the
            // bound EnableNextButton or a later EnableNext call turns it on.
            wizardControl = CreateControl(() => new WizardControl(false, reportTypePage, customizePage, processingPage, completedPage));
            wizardControl.EnableNext(false);
            AssignEventHandlers();
            IsScrollable = false;
        }
    }
}
