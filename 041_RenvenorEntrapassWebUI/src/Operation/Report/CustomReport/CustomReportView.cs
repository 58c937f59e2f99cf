/*
 * Runs a custom report as a three-step wizard inside a tab: selection, processing and completed,
 * with a Cancel button in the header. The constructor builds the widgets first, because the
 * bindings and commands set up next refer to the wizard buttons and the Cancel button. Moving Next
 * from the selection step validates the choice and then awaits the view model's query. A failure
 * or a confirmed abort sends the wizard back to selection. Cancelling, going back from processing
 * or closing the tab during processing asks for confirmation before the report is cancelled
 * through the view model.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Nevron.Nov.UI.Controls;
using Nevron.Nov.UI.Factory;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Wizard;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
using Renvenor.Entrapass.Web.UI.Operation.Report.CustomReport.ReportSelectionStep;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CustomReport
{
  public class CustomReportView : TabViewBase
  {
    #region Fields

    private CustomReportViewModel viewModel;
    private NativeWindowViewModel cancelModal;

    /// <summary>
    /// Set when a query fails or the user confirms an abort, just before the code itself calls
    /// Previous(); the step-changing handler then lets that backward move out of processing through
    /// without asking again. It is cleared on every Next.
    /// </summary>
    private bool reportAborted;
    private NStackPanel headerPanel;
    private CSecondaryButton cancelButton;
    private WizardControl wizardControl;
    private WizardStep selectionStep;
    private WizardStep completeStep;
    private WizardStep processStep;
    private ReportSelectionStepControl reportSelectionStepControl;
    private ProcessingControl processStepControl;
    private EventCompletedControl eventCompletedControl;
    
    #endregion

    #region Constructors

    /// <summary>
    /// The report list is only handed to the view model. LocalOutputChanged is subscribed before
    /// the wizard exists, and the handler's null check covers an event raised that early.
    /// </summary>
    public CustomReportView(IEnumerable<ReportModel> customReportList) : base (ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Report, "Custom"))
    {
      this.Title = SR.CustomReportTitle;
      this.IsScrollable = false;

      this.viewModel = new CustomReportViewModel()
      {
        CustomReportList = customReportList
      };

      viewModel.LocalOutputChanged += LocalOutputChanged;

      InitializeComponents();
      InitializeBindings();
      InitializeCommands();

      // Cancel starts enabled; after this, the EnableCancelButton binding and the step handlers
      // change it.
      this.cancelButton.Enabled = true;

      SetActionButtons(this.wizardControl);
    }

    #endregion

    #region Properties

    public override string Help
    {
      get => GetHelpFilePath.CustomReportView;
      set => base.Help = value;
    }

    #endregion

    #region Methods
    
    private void InitializeBindings()
    {
      this.Binding(viewModel, m => m.EnableNextButton)
        .On(wizardControl.NextButton, t => t.Enabled)
        .OneWay(true);
              
      this.Binding(viewModel, m => m.EnableCancelButton)
        .On(cancelButton, t => t.Enabled)
        .OneWay(true);
    }

    private void InitializeCommands()
    {
      // On the processing step, Cancel only pops the view. On any other step, a pending report is
      // cancelled first, and an OperationCanceledException from that is swallowed so the view
      // still closes.
      this.Command<CustomReportViewModel>(viewModel,
        (m) => async () =>
        {
          if (wizardControl.CurrentStep == processStep)
          {
            ShowCancelDialog(true);
          }
          else
          {
            try
            {
              await viewModel.CancelReportAsync(CancellationToken);
            }
            catch (OperationCanceledException)
            {

            }

            Navigation.PopView(ENWindowResult.Ignore);
          }
        }).ClickOn(cancelButton);
      
      // Finish just closes the view; the results were already loaded when the query completed.
      this.Command<CustomReportViewModel>(viewModel,
        (m) => () =>
        {
          Navigation.PopView(ENWindowResult.Ignore);
        }).ClickOn(this.wizardControl.FinishButton);
    }

    public override NWidget GetTopWidget()
    {
      return this.headerPanel;
    }

    public override NWidget GetCenterWidget()
    {
      return this.wizardControl;
    }

    /// <summary>
    /// Asks for confirmation only when the tab is closed during processing. OK cancels the report
    /// with CancellationToken.None and lets the close go on, while any other answer sets
    /// options.Cancel to keep the tab open. On the other steps, options is left untouched.
    /// </summary>
    public override async void Destroy(ViewDestroyOptions options)
    {
      if (wizardControl.CurrentStep == processStep)
      {
        this.cancelModal = ApplicationContext.Current.WindowManager
          .GetOkCancelConfirmation(null, SR.AbortReportGeneration,
            SR.ThisWillStopTheReportFromBeingGeneratedDoYouWantToContinue);
        
        ApplicationContext.Current.WindowManager.Show(cancelModal);

        if (cancelModal.WindowResult == ENWindowResult.OK)
        {
          Cancel(false);
          await viewModel.CancelReportAsync(CancellationToken.None);
          options.Cancel = false;
        }
        else
        {
          options.Cancel = true;
        }
      }
    }

    /// <summary>
    /// e.Cancel is reset first so that a failed selection validation can veto the move. That veto
    /// also skips the query in the Next branch.
    /// </summary>
    private async void WizardControl_StepChangingAsync(object sender, WizardStepChangingEventArgs e)
    {
      e.Cancel = false;

      if (e.CurrentStep == selectionStep)
      {
        if (!await Validations.ValidateAsync(
          new CommandModel
          {
            Source = viewModel,
            Validator = new EventReportValidator(viewModel),
            Widget = reportSelectionStepControl
          },
          CancellationToken))
        {
          e.Cancel = true;
        }
      }

      switch (e.StepDirection)
      {
        case WizardDirection.Previous:
          // A user's Previous from processing is blocked and turned into the abort prompt. When
          // reportAborted is set, the move comes from the code's own Previous() call and passes
          // through.
          if (e.CurrentStep == processStep && !this.reportAborted)
          {
            e.Cancel = true;
            ShowCancelDialog();
          }

          break;
        case WizardDirection.Next:

          this.reportAborted = false;

          if ((e.CurrentStep == this.selectionStep) && !e.Cancel)
          {
            try
            {
              await viewModel.ExecuteReportQueryAsync(CancellationToken);

              // Local output: if the query did not stop, the completed table is loaded and
              // ProcessDone advances. Cancel and Previous are then disabled, and any open abort
              // confirmation is closed because the report has finished. If StopReport is set, the
              // move is vetoed. Mail output: Previous is disabled and the move is vetoed only when
              // StopReport is set.
              if (viewModel.LocalOutput)
              {
                if (!viewModel.StopReport)
                {
                  eventCompletedControl.LoadTable();
                  this.wizardControl.ProcessDone();
                  this.cancelButton.Enabled = false;

                  this.wizardControl.EnablePrevious(false);

                  if (cancelModal != null)
                  {
                    ApplicationContext.Current.WindowManager.Close(cancelModal);
                  }
                }
                else
                {
                  e.Cancel = viewModel.StopReport;
                }
              }
              else
              {
                this.wizardControl.EnablePrevious(false);
                e.Cancel = viewModel.StopReport;
              }
            }
            catch (ComponentDoesNotExistException)
            {
              // Both catches mark the report aborted before calling Previous(), so the handler
              // does not block the return to selection. They then re-enable Next so the user can
              // retry.
              this.reportAborted = true;
              this.wizardControl.Previous();
              this.wizardControl.EnableNext(true);

              ApplicationContext.Current.WindowManager.ShowComponentDoesNotExistModal();
            }
            catch (Exception exception)
            {
              this.reportAborted = true;
              this.wizardControl.Previous();
              this.wizardControl.EnableNext(true);

              ApplicationContext.Current.WindowManager.ShowError(SR.Error, exception.Message);
            }
          }

          break;
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Removes the entry that the view model's GetReportMessageAsync added to the shared
      // ReportItemList under this ReportId.
      ApplicationContext.Current.EventsViewModel.ReportItemList.Remove(this.viewModel.ReportId);
      base.Dispose(disposing);
    }

    /// <summary>
    /// Entering processing enables Previous, which leads to the abort prompt. Entering completed
    /// disables Cancel and Previous, so only Finish remains.
    /// </summary>
    private void WizardControl_StepChanged(object sender, WizardStepChangedEventArgs e)
    {
      if (e.CurrentStep == this.processStep)
      {
        this.wizardControl.EnablePrevious(true);
      }
      else if (e.CurrentStep == this.completeStep)
      {
        this.cancelButton.Enabled = false;
        this.wizardControl.EnablePrevious(false);
      }
    }

    private void LocalOutputChanged(object sender, LocalOutputChanged e)
    {
      // Wizard step 1's visibility follows the view model's LocalOutput changes. wizardControl is
      // null if the event fires before InitializeComponents runs.
      wizardControl?.ChangeStepVisibility(1, e.Visibility);
    }

    /// <summary>
    /// With popView, the view only closes. Otherwise, on OK the report is cancelled and its results
    /// are reset. reportAborted is set before Previous() so the StepChanging handler lets the
    /// backward move through, and Next is re-enabled for another run.
    /// </summary>
    private async void ShowCancelDialog(bool popView = false)
    {
      if (popView)
      {
        Navigation.PopView(ENWindowResult.Ignore);
      }
      else
      {
        this.cancelModal = ApplicationContext.Current.WindowManager
          .GetOkCancelConfirmation(null, SR.AbortReportGeneration,
            SR.ThisWillStopTheReportFromBeingGeneratedDoYouWantToContinue);

        ApplicationContext.Current.WindowManager.Show(cancelModal);

        if (cancelModal.WindowResult == ENWindowResult.OK)
        {
          await viewModel.CancelReportAsync(CancellationToken);
          viewModel.ResetReportResults();
          this.reportAborted = true;
          this.wizardControl.Previous();
          this.wizardControl.EnableNext(true);
        }
      }
    }

    private void InitializeComponents()
    {
      // RightToLeft places the Cancel button at the right edge of the header.
      this.headerPanel = new NStackPanel
      {
        UserClass = "HeaderContainer",
        Direction = ENHVDirection.RightToLeft
      };

      this.cancelButton = new CSecondaryButton(SR.Cancel)
      {
        VerticalPlacement = ENVerticalPlacement.Top
      };
      this.headerPanel.Add(cancelButton);

      this.reportSelectionStepControl = CreateControl(() => new ReportSelectionStepControl(this.viewModel));
      this.eventCompletedControl = CreateControl(() => new EventCompletedControl(viewModel));
      this.processStepControl = CreateControl(() =>
        new ProcessingControl
        {
          Title = SR.GatheringInformationPleaseWait
        }
      );
      
      this.selectionStep = new WizardStep(SR.ReportSelection, reportSelectionStepControl.GetWidget());
      this.processStep = new WizardStep(SR.Processing, processStepControl.GetWidget(), true);
      this.completeStep = new WizardStep(SR.Completed, eventCompletedControl.GetWidget());

      // The order of the steps here sets the wizard's step indices used by ChangeStepVisibility.
      // The handlers are attached only after every step exists.
      this.wizardControl = new WizardControl(
        false,
        this.selectionStep,
        this.processStep,
        this.completeStep);

      this.wizardControl.GetWidget().AddUserClass("QuickReportWizardContainer");

      this.wizardControl.StepChanged += WizardControl_StepChanged;
      this.wizardControl.StepChanging += WizardControl_StepChangingAsync;
    }

    #endregion
  }
}
