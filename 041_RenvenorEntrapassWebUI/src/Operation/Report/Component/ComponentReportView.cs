/*
 * Runs a three-step wizard (report type, processing, completed) for the component report over a
 * ComponentReportViewModel shared by all its controls. After creation the view model's data is
 * loaded and then the type control is filled; a one-way binding lets the view model's
 * EnableNextButton drive the wizard's Next button. Entering the processing step starts the report
 * query and, unless the token was cancelled, loads the result table and moves on to the completed
 * step by itself. Leaving processing through Previous, or destroying the view during it, asks the
 * user for confirmation first. A shared cancel flag lets the Previous call made after a confirmed
 * abort pass through without prompting again.
 */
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
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.Component
{
    public class ComponentReportView : TabViewBase
    {
        #region Fields

        private ComponentReportViewModel viewModel;
        /// <summary>
        /// Holds the last confirmation dialog shown; when the query finishes it is closed if one
        /// was ever shown.
        /// </summary>
        private NativeWindowViewModel cancelModal;
        /// <summary>
        /// Set when the user confirms an abort, so the wizardControl.Previous() that
        /// ShowCancelDialog calls next is not intercepted again in StepChanging; cleared on every
        /// Next move.
        /// </summary>
        private bool cancel;

        private WizardControl wizardControl;
        private ComponentReportTypeControl componentReportTypeControl;
        private ProcessingControl processingControl;
        private CompletedControl completedControl;
        private WizardStep reportTypePage;
        private WizardStep processingPage;
        private WizardStep completedPage;

        private NStackPanel headerPanel;
        private CSecondaryButton cancelButton;

        #endregion

        #region Class specific

        /// <summary>
        /// The view model is created first because the controls take it in their constructors, and
        /// bindings and commands are set up after InitializeComponents because they need
        /// wizardControl and cancelButton.
        /// </summary>
        public ComponentReportView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Report, "Component"))
        {
            viewModel = new ComponentReportViewModel();
            InitializeComponents();
            InitializeBindings();
            InitializeCommands();
            Title = SR.ComponentReport;
            SetActionButtons(wizardControl);
        }

        public override string Help { get => GetHelpFilePath.ComponentReportView; set => base.Help = value; }

        /// <summary>
        /// IsBusy stays true across both loads; the type control is filled only after the view
        /// model's LoadData completes, because it reads the data loaded there.
        /// </summary>
        public override async void Created()
        {
            base.Created();
            IsBusy = true;
            await viewModel.LoadData();
            componentReportTypeControl.LoadData();
            IsBusy = false;
        }

        #endregion

        #region Override Methods

        public override NWidget GetCenterWidget()
        {
            return wizardControl.GetWidget();
        }

        public override NWidget GetTopWidget()
        {
            return headerPanel;
        }
        #endregion

        #region Event Handler Assignments

        private void AssignEventHandlers()
        {
            wizardControl.StepChanging += WizardControl_StepChanging;
            wizardControl.StepChanged += WizardControl_StepChanged;
        }
        #endregion

        #region Commands
        private void InitializeCommands()
        {
            // Routes clicks on the header Cancel button to CancelButton_Click.
            this.Command(viewModel, m => CancelButton_Click).ClickOn(cancelButton, true);
        }
        #endregion

        #region Bindings
        private void InitializeBindings()
        {
            // One-way only: the view model's EnableNextButton sets NextButton.Enabled, and the
            // button never writes back.
            this.Binding(viewModel, m => m.EnableNextButton).On(wizardControl.NextButton, t => t.Enabled).OneWay();
        }

        #endregion
        #region Destroy
        /// <summary>
        /// Only the processing step is intercepted: OK calls Cancel(false) and lets the destroy go
        /// ahead, while any other answer sets options.Cancel so the view stays open; on other steps
        /// the options are left untouched.
        /// </summary>
        public override void Destroy(ViewDestroyOptions options)
        {
            if (wizardControl.CurrentStep == processingPage)
            {
                cancelModal = ApplicationContext.Current.WindowManager.GetOkCancelConfirmation(null, SR.AbortReportGeneration, SR.ThisWillStopTheReportFromBeingGeneratedDoYouWantToContinue, true);
                ApplicationContext.Current.WindowManager.Show(cancelModal);
                if (cancelModal.WindowResult == ENWindowResult.Ok)
                {
                    Cancel(false);
                    options.Cancel = false;
                }
                else
                    options.Cancel = true;
            }
        }
        #endregion

        #region Action Button
        /// <summary>
        /// On the processing step this takes the popView path of ShowCancelDialog, which pops the
        /// view without showing the dialog itself; on other steps Cancel(false) is called before
        /// popping.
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
                Navigation.PopView();
            }
        }
        #endregion

        #region Steps Event Changes

        /// <summary>
        /// Wizard Step changing event call backs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardControl_StepChanging(object sender, WizardStepChangingEventArgs e)
        {
            // Only the three directions below are handled; any other direction passes through with
            // no change.
            switch (e.StepDirection)
            {
                case WizardDirection.Previous:
                    // Going back from processing prompts the user, unless the cancel flag shows
                    // this move is the Previous call that follows an abort already confirmed.
                    if (e.CurrentStep == processingPage && !cancel)
                    {
                        // Passing e lets the dialog veto this step change whatever the answer; on
                        // OK the dialog performs the Previous move itself.
                        ShowCancelDialog(false, e);
                    }
                    else
                    {
                        cancelButton.Enabled = true;
                    }
                    break;
                case WizardDirection.Next:
                    // Any forward move clears the abort flag so that a later Previous from
                    // processing prompts again.
                    cancel = false;
                    // The Cancel button is disabled while CurrentStep is processing or completed;
                    // on completed Previous is disabled as well.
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
                    break;
                case WizardDirection.Finish:
                    // Finishing the wizard closes the whole view.
                    Navigation.PopView();
                    break;
            }
        }

        private async void WizardControl_StepChanged(object sender, WizardStepChangedEventArgs e)
        {
            if (e.CurrentStep == processingPage)
            {
                wizardControl.EnablePrevious(true);//We need to reenable the previous step since we do not initially have it enabled.
                // Next stays disabled while the query runs, so the user cannot skip ahead to the
                // completed step.
                viewModel.EnableNextButton = false;
                // Copies the base class's CancellationToken before awaiting; this local shadows
                // the cancel field, and its IsCancellationRequested after the await decides
                // whether to advance.
                var cancel = CancellationToken;
                await viewModel.ExecuteReportQueryAsync(cancel);
                // Closes any confirmation dialog once the query returns, so the dialog does not
                // stay open after its question no longer applies.
                if (cancelModal != null)
                    ApplicationContext.Current.WindowManager.Close(cancelModal);

                // Only a query that was not cancelled loads the table, moves to the completed step
                // and locks both Previous and Cancel.
                if (!cancel.IsCancellationRequested)
                {
                    viewModel.EnableNextButton = true;
                    completedControl.LoadTable();
                    wizardControl.Next();
                    wizardControl.EnablePrevious(false);
                    cancelButton.Enabled = false;
                }
            }
        }
        #endregion

        #region Protected
        /// <summary>
        /// With popView true it only pops the view; otherwise it vetoes the pending step change and
        /// prompts the user. OK sets the cancel flag, calls Cancel(true), resets the results and
        /// steps back. Any other answer leaves the wizard on the processing step, because e.Cancel
        /// was already set.
        /// </summary>
        private void ShowCancelDialog(bool popView = false, WizardStepChangingEventArgs e = null)
        {
            if (popView)
            {
                Navigation.PopView();
            }
            else
            {
                // e is null when there is no pending step change to veto.
                if (e != null)
                    e.Cancel = true;
                cancelModal = ApplicationContext.Current.WindowManager.GetOkCancelConfirmation(null, SR.AbortReportGeneration, SR.ThisWillStopTheReportFromBeingGeneratedDoYouWantToContinue, true);
                ApplicationContext.Current.WindowManager.Show(cancelModal);
                if (cancelModal.WindowResult == ENWindowResult.Ok)
                {
                    // Must be set before wizardControl.Previous(), whose StepChanging event checks
                    // this flag to skip the prompt.
                    cancel = true;
                    Cancel(true);
                    viewModel.ResetReportResults();
                    wizardControl.Previous();
                    // Next is turned on again so the user can rerun the report from the type page
                    // with the same selection.
                    wizardControl.EnableNext(true);
                }
            }
        }
        #endregion

        #region Control Assignment
        private void InitializeComponents()
        {
            #region Header Panel
            headerPanel = new NStackPanel { UserClass = "HeaderContainer", Direction = ENHVDirection.LeftToRight };
            cancelButton = new CSecondaryButton(SR.Cancel) { VerticalPlacement = ENVerticalPlacement.Top };
            headerPanel.Add(cancelButton);
            #endregion
            #region Create UI Controls and Pages

            // All three controls share this view model, so selections made on the type page are
            // the ones the query and the result table read.
            componentReportTypeControl = CreateControl(() => new ComponentReportTypeControl(viewModel));
            processingControl = CreateControl(() => new ProcessingControl(viewModel) { Title = SR.GatheringInformationPleaseWait });
            completedControl = CreateControl(() => new CompletedControl(viewModel));

            reportTypePage = new WizardStep(SR.ReportType, componentReportTypeControl.GetWidget());
            processingPage = new WizardStep(SR.Processing, processingControl.GetWidget(), true);
            completedPage = new WizardStep(SR.Completed, completedControl.GetWidget());

            // The steps run in the order given. Next starts disabled, and once the binding is in
            // place the view model's EnableNextButton controls it.
            wizardControl = CreateControl(() => new WizardControl(false, reportTypePage, processingPage, completedPage));
            wizardControl.EnableNext(false);
            #endregion
            AssignEventHandlers();
            // The view is not scrollable as a whole; the card-type list has its own scroll area.
            IsScrollable = false;
        }
        #endregion
    }
}
