/*
 * Runs card holder export as a three-step wizard tab: create file, processing, then completed. All
 * three page controls share one view model, and its IsValid value drives the wizard's Next and
 * Finish buttons. Entering the processing step starts the export. When the export page reports
 * that it has finished, the Cancel button is disabled, any open stop prompt is closed and the
 * wizard is told the process is done. Leaving the processing step, by Previous or when the view is
 * destroyed, first asks for OK/Cancel confirmation. Finish only pops the view.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Wizard;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Tabs;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export.CreateFilePage;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export.ExportPage;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export.ExportCompletedPage;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export
{
    /// <summary>
    /// Represents the card holder export view.
    /// </summary>
    public class CardHolderExportView : TabViewBase
    {
        private CardHolderExportPageControl exportPageControl;
        private CardHolderCreateFilePageControl createPageControl;
        private ExportCompletedPageControl completedPageControl;
        private CardHolderExportViewModel viewModel;
        private NativeWindowViewModel cancelModal;
        private WizardStep createFilePage;
        private WizardStep exportPage;
        private WizardStep completedPage;
        private WizardControl wizardControl;
        private string exportPath;
        private NButton cancelButton;
        private NStackPanel headerPanel;
        public CardHolderExportView() : base(
            ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Cardholder, ViewOperation.Export))
        {
            this.Title = SR.ExportCardholderTitle;
            this.Icon = CResources.Image_Various_circle_arrow_up_inverse_small_png;
            this.IsScrollable = false;

            this.viewModel = new CardHolderExportViewModel();

            // The header must be built first, because the export-finished handler disables the
            // cancel button it creates.
            this.InitializeComponents();

            // The wizard has to exist before handlers, bindings and SetActionButtons run, since
            // each of them dereferences wizardControl.
            this.InitializeWizardComponent();
            this.AssignEventHandlers();

            this.InitializeBindings();
            this.Help = GetHelpFilePath.ExportCards;
            this.SetActionButtons(wizardControl);
        }
        private void InitializeBindings()
        {
            // These bindings are one-way, so the view model alone decides whether Next and Finish
            // are enabled; the pages change IsValid, and the buttons follow.
            this.Binding(viewModel, vm => vm.IsValid).On(wizardControl.NextButton, w => w.Enabled).OneWay();
            this.Binding(viewModel, vm => vm.IsValid).On(wizardControl.FinishButton, w => w.Enabled).OneWay();
        }
        private void InitializeWizardComponent()
        {
            createPageControl = this.CreateControl(() => new CardHolderCreateFilePageControl(this.viewModel));
            // Relabelling Next as Export means that pressing it moves the wizard into the
            // processing step, and StepChanged then starts the export.
            createFilePage = new WizardStep(SR.CreateFile, createPageControl.GetWidget())
            {
                NextText = SR.Export
            };

            exportPageControl = this.CreateControl(() => new CardHolderExportPageControl(this.viewModel));
            // Subscribed before the wizard is built, so a finish event can never reach a view
            // whose wizard steps are not wired.
            exportPageControl.ExportFinished += this.ExportPageControl_ExportFinishedEvent;
            exportPage = new WizardStep(SR.Processing, exportPageControl.GetWidget(), true);

            completedPageControl = this.CreateControl(() => new ExportCompletedPageControl(this.viewModel));
            completedPage = new WizardStep(SR.Completed, completedPageControl.GetWidget());

            // The array order is the step order: create file, processing, completed.
            wizardControl = this.CreateControl(() => new WizardControl(new[] { createFilePage, exportPage, completedPage }));
            // Sets the starting state of Next before the IsValid binding is attached.
            wizardControl.EnableNext(false);
        }
        private void AssignEventHandlers()
        {
            wizardControl.StepChanging += this.WizardControl_StepChanging;
            wizardControl.StepChanged += this.WizardControl_StepChanged;
        }
        /// <summary>
        /// As an event handler this returns void, so the wizard does not wait for the export to
        /// finish before it continues.
        /// </summary>
        private async void WizardControl_StepChanged(object sender, WizardStepChangedEventArgs e)
        {
            if (e.CurrentStep == this.exportPage)
            {
                // Previous is enabled during processing so that the user can reach the stop prompt
                // in StepChanging.
                this.wizardControl.EnablePrevious(true);
                await exportPageControl.ExportCardHolders();

                // Once the export task ends, a stop prompt that may still be open is closed.
                if (this.cancelModal != null)
                {
                    ApplicationContext.Current.WindowManager.Close(this.cancelModal);
                }
            }
        }

        /// <summary>
        /// Setting e.Cancel keeps the wizard on its current step; any other direction passes
        /// through unchanged.
        /// </summary>
        private void WizardControl_StepChanging(object sender, WizardStepChangingEventArgs e)
        {
            switch (e.StepDirection)
            {
                case WizardDirection.Previous:
                    if (e.CurrentStep == this.exportPage)
                    {
                        // Going back from processing is offered after the stop prompt; IsValid is
                        // set once going back is confirmed so the create page stays valid.
                        this.ShowCancelDialog();
                        // A prompt closed with Cancel, or with no result, keeps the export
                        // running; OK lets the wizard go back, and ShowCancelDialog has already
                        // cancelled the export by then.
                        if (this.cancelModal.WindowResult == ENWindowResult.Cancel
                            || this.cancelModal.WindowResult == ENWindowResult.None)
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            viewModel.IsValid = true;
                        }
                    }
                    break;
                case WizardDirection.Finish:
                    // Finish is cancelled so the wizard itself does not move; the whole view is
                    // popped with Ignore instead.
                    e.Cancel = true;
                    this.Navigation.PopView(ENWindowResult.Ignore);
                    break;
            }
        }

        /// <summary>
        /// This can fire while a stop prompt is open, so the prompt is closed and the user is not
        /// asked to stop an export that has already ended.
        /// </summary>
        private void ExportPageControl_ExportFinishedEvent(object sender, NEventArgs e)
        {
            this.cancelButton.Enabled = false;
            if (this.cancelModal != null)
            {
                ApplicationContext.Current.WindowManager.Close(this.cancelModal);
            }
            this.wizardControl.ProcessDone();
        }

        /// <summary>
        /// With popView true no prompt is shown and the view is popped directly. Otherwise the
        /// result is read right after Show, and the export is cancelled only on OK.
        /// </summary>
        private void ShowCancelDialog(bool popView = false)
        {
            if (popView)
                this.Navigation.PopView(ENWindowResult.Ignore);
            else
            {
                this.cancelModal = ApplicationContext.Current.WindowManager.GetOkCancelConfirmation(null, SR.ExportStopTitle, SR.ExportStopDescription,true);
                ApplicationContext.Current.WindowManager.Show(this.cancelModal);
                if (this.cancelModal.WindowResult == ENWindowResult.Ok)
                {
                    this.exportPageControl.Cancel(true);
                }
            }
        }

        /// <summary>
        /// This only acts on the processing step. Setting options.Cancel to true keeps the view
        /// alive when the user declines to stop; on any other step destruction proceeds untouched.
        /// </summary>
        public override void Destroy(ViewDestroyOptions options)
        {
            if (wizardControl.CurrentStep == exportPage)
            {
                this.cancelModal = ApplicationContext.Current.WindowManager.GetOkCancelConfirmation(null, SR.ExportStopTitle, SR.ExportStopDescription,true);
                ApplicationContext.Current.WindowManager.Show(this.cancelModal);

                if (this.cancelModal.WindowResult == ENWindowResult.Ok)
                {
                    this.Cancel(false);
                    options.Cancel = false;
                }
                else
                {
                    options.Cancel = true;
                }
            }
        }

        private void CancelButton_Click(NEventArgs arg)
        {
            // On the processing step this takes the popView path, so the header Cancel button pops
            // the view without the stop prompt.
            if (wizardControl.CurrentStep == exportPage)
            {
                ShowCancelDialog(true);
            }
            else
                this.Navigation.PopView(ENWindowResult.Ignore);
        }

        public override NWidget GetCenterWidget()
        {
            return wizardControl;
        }

        public override NWidget GetTopWidget()
        {
            return headerPanel;
        }

        private void InitializeComponents()
        {
            this.InitializeHeaderPanel();
        }

        private void InitializeHeaderPanel()
        {
            this.cancelButton = new CSecondaryButton(SR.Cancel);
            this.cancelButton.Click += this.CancelButton_Click;

            // A left-to-right strip holding only the cancel button; GetTopWidget returns it.
            this.headerPanel = new NStackPanel
            {
                UserClass = "HeaderContainer",
                Direction = ENHVDirection.LeftToRight,
            };

            this.headerPanel.Add(this.cancelButton);
        }
    }
}
