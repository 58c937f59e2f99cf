/*
 * Runs a cardholder import as a tab view that takes the user through a four-step wizard: choose a
 * file, choose photos, run the import, and show the results. Every page control shares one
 * CardHolderImportViewModel. Its IsValid value drives the wizard's Next and Finish buttons, and
 * page events switch Next on or off as files and photos are validated. Entering the processing
 * step starts the asynchronous import. Going back or destroying the view during that step asks for
 * confirmation and cancels the import. Wizard Cancel and Finish raise Import_Pop and pop the view.
 */
using System;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Wizard;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.CompletedPage;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.ImportPage;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.SelectFilePage;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.SelectPhotoPage;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import
{
    public class CardHolderImportView : TabViewBase
    {
        /// <summary>
        /// Set false only after the user confirms stopping the import, so that the Previous click
        /// that follows is let through once. The StepChanging handler sets it back to true when it
        /// allows that step.
        /// </summary>
        private bool isProcessInteruptable = true;

        #region Fields

        private SelectFilePageControl selectFilePageControl;
        private SelectPhotoPageControl selectPhotoPageControl;
        private ImportPageControl importPageControl;
        private CompletedPageControl completedPageControl;
        /// <summary>
        /// Confirmation opened by Destroy while the import runs. It is kept so ImportFinished can
        /// close it if the import ends first.
        /// </summary>
        private NativeWindowViewModel cancelModal;

        private WizardControl wizardControl;
        private WizardStep selectFilePage, selectPhotoPage, completedPage, importPage;

        private CardHolderImportViewModel viewModel;

        private NStackPanel topPanel;
        private NButton cancelButton;

        #endregion

        #region Constructors and Destructors

        public CardHolderImportView()
            :base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Cardholder, ViewOperation.Import))
        {
            this.Title = SR.ImportCardholderTitle;
            Icon = CResources.Image_Various_circle_arrow_down_inverse_small_png;
            this.IsScrollable = false;

            // The top panel and view model are created before the wizard because the page controls
            // take the view model, and the bindings need the wizard's buttons.
            InitializeTopPanel();

            InitializeViewModel();

            InitializeWizardComponent();
            InitializeBindings();

            Help = GetHelpFilePath.ImportCards;
            SetActionButtons(wizardControl);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the view is being left: with null args from Destroy and the header Cancel,
        /// and with the step-changing args on wizard Cancel or Finish.
        /// </summary>
        public event EventHandler Import_Pop;

        #endregion

        #region Methods

        private void InitializeBindings()
        {
            // One-way: the view model's IsValid sets Enabled on Next and Finish, and nothing flows
            // back into the view model.
            this.Binding(viewModel, vm => vm.IsValid)
                .On(wizardControl.NextButton, n => n.Enabled)
                .OneWay(true);

            this.Binding(viewModel, vm => vm.IsValid)
                .On(wizardControl.FinishButton, f => f.Enabled)
                .OneWay(true);
        }

        private void InitializeViewModel()
        {
            viewModel = new CardHolderImportViewModel();
        }

        public override NWidget GetCenterWidget()
        {
            return wizardControl.GetWidget();
        }

        public override NWidget GetTopWidget()
        {
            return topPanel;
        }

        private void InitializeWizardComponent()
        {
            selectFilePageControl =
                this.CreateControl(() => new SelectFilePageControl(viewModel));
            selectFilePageControl.FileSelectedEvent += SelectFilePageControl_FileSelectedEvent; 
            selectFilePage = new WizardStep(SR.SelectFile, selectFilePageControl.GetWidget());

            selectPhotoPageControl =
                this.CreateControl(() => new SelectPhotoPageControl(viewModel));
            // Photo validation reuses the file-selection handler, so Next is enabled only when
            // IsValid is true and the reported result is OK.
            selectPhotoPageControl.ValidateFinished += SelectFilePageControl_FileSelectedEvent;
            selectPhotoPage = new WizardStep(SR.SelectPhotos, selectPhotoPageControl.GetWidget())
            {
                NextText = SR.Import
            };

            importPageControl = this.CreateControl(() => new ImportPageControl(viewModel));
            importPageControl.ImportFinished += ImportPageControl_ImportFinished;
            importPage = new WizardStep(SR.Processing, importPageControl.GetWidget(), true);

            completedPageControl = this.CreateControl(() => new CompletedPageControl(viewModel));
            completedPage = new WizardStep(SR.Completed, completedPageControl.GetWidget());

            // The array order fixes the Next/Previous sequence: file, photos, import, completed.
            wizardControl = this.CreateControl(
                () => new WizardControl(new WizardStep[] { selectFilePage, selectPhotoPage, importPage, completedPage }));
            // Next starts disabled until a file has been selected and validated.
            wizardControl.EnableNext(false);
            wizardControl.StepChanged += WizardControl_StepChanged;
            wizardControl.StepChanging += WizardControl_StepChanging;
        }

        /// <summary>
        /// Closes any stop confirmation still open from Destroy, disables the header Cancel, fills
        /// the completed page, then calls ProcessDone on the wizard.
        /// </summary>
        private void ImportPageControl_ImportFinished(object sender, NEventArgs e)
        {
            if(cancelModal != null)
            {
                ApplicationContext.Current.WindowManager.Close(cancelModal);
            }
            cancelButton.Enabled = false;
            completedPageControl.SetDataSource();
            wizardControl.ProcessDone();
        }

        private void SelectFilePageControl_FileSelectedEvent(object sender, NOpenFileDialogResult e)
        {
            if(this.viewModel.IsValid == true 
               && e.Result == ENCommonDialogResult.OK)
            {
                wizardControl.EnableNext(true);
            }
            else
            {
                wizardControl.EnableNext(false);
            }
        }

        /// <summary>
        /// Previous from the import step is a two-pass handshake. The first attempt is cancelled
        /// and the stop dialog shown. If the user confirms, the dialog clears isProcessInteruptable
        /// and clicks Previous again, and this second pass is allowed and resets the flag.
        /// </summary>
        private void WizardControl_StepChanging(object sender, WizardStepChangingEventArgs e)
        {
            switch (e.StepDirection)
            {
                case WizardDirection.Previous:
                    if (e.CurrentStep == importPage)
                    {
                        if (isProcessInteruptable)
                        {
                            e.Cancel = true;
                            ShowCancelDialog(e);
                        }
                        else
                        {
                            e.Cancel = false;
                            isProcessInteruptable = true;
                        }
                    }
                    break;
                case WizardDirection.Next:
                    if (e.NextStep == selectPhotoPage)
                    {
                        // The photo table is cleared every time the photo step is entered moving
                        // forward.
                        selectPhotoPageControl.ResetTable();
                    }

                    if (e.NextStep == completedPage)
                    {
                        // Once the completed step is reached, Previous is disabled so the user
                        // cannot return to the finished import.
                        wizardControl.EnablePrevious(false);
                    }
                    break;
                case WizardDirection.Cancel:
                case WizardDirection.Finish:
                    // The wizard's own handling is suppressed. The view raises Import_Pop and pops
                    // itself with a Cancel result, for Finish as well as Cancel.
                    e.Cancel = true;
                    Import_Pop?.Invoke(this, e);
                    Navigation.PopView(ENWindowResult.Cancel);
                    break;
            }
        }

        private void ShowCancelDialog(WizardStepChangingEventArgs e)
        {
            // WindowResult is read as soon as this call returns.
            var modal = ApplicationContext.Current.WindowManager.ShowOkCancelConfirmation(
                null, SR.ImportStop, SR.ImportStopDescription, true);

            ((NLabel)modal.Footer.OkCancel.OkButton.Content).Text = SR.Ok;

            // On OK the import is cancelled with true, the flag is cleared, and Previous is
            // clicked again, so StepChanging sees the flag false and allows the move.
            if (modal.WindowResult == ENWindowResult.OK)
            {
                importPageControl.Cancel(true);
                isProcessInteruptable = false;
                wizardControl.PreviousButton.DoClick();
            }
        }

        /// <summary>
        /// Overload used by the header Cancel during import. It pops the view with a Cancel result
        /// and shows no dialog itself.
        /// </summary>
        private void ShowCancelDialog()
        {
            Navigation.PopView(ENWindowResult.Cancel);
        }

        /// <summary>
        /// Only while the import step is current, a stop confirmation is shown and stored in
        /// cancelModal. OK cancels with Cancel(false), raises Import_Pop and lets destruction go
        /// ahead; any other result sets options.Cancel to keep the view open.
        /// </summary>
        public override void Destroy(ViewDestroyOptions options)
        {
            if (wizardControl.CurrentStep == importPage)
            {
                cancelModal = ApplicationContext.Current.WindowManager.GetOkCancelConfirmation(
                    null, SR.ImportStop, SR.ImportStopDescription, true);

                ApplicationContext.Current.WindowManager.Show(cancelModal);

                if (cancelModal.WindowResult == ENWindowResult.OK)
                {
                    Cancel(false);
                    Import_Pop?.Invoke(this, null);
                    options.Cancel = false;
                }
                else
                {
                    options.Cancel = true;
                }
            }
        }

        /// <summary>
        /// This is an async void handler, so the import is awaited after StepChanged has already
        /// returned to the wizard. Previous is enabled during the import so the user can ask to
        /// stop it.
        /// </summary>
        private async void WizardControl_StepChanged(object sender, WizardStepChangedEventArgs e)
        {
            if (e.CurrentStep == importPage)
            {
                importPage.IsProcessingPage = true;
                wizardControl.EnablePrevious(true);
                await this.importPageControl.Import();
            }
            else if (e.CurrentStep == selectPhotoPage)
            {
                // Arriving at the photo step turns Previous and Next on directly, whatever IsValid
                // reports at that moment.
                wizardControl.EnablePrevious(true);
                wizardControl.EnableNext(true);
            }
        }

        private void CancelButton_Click(NEventArgs arg)
        {
            // During the import the view is popped without cancelling the import control here. At
            // other steps the control is cancelled with false, Import_Pop is raised, and then the
            // view is popped.
            if (wizardControl.CurrentStep == importPage)
            {
                ShowCancelDialog();
                return;
            }

            importPageControl.Cancel(false);
            Import_Pop?.Invoke(this, null);
            Navigation.PopView(ENWindowResult.Cancel);
        }   

        private void InitializeTopPanel()
        {
            this.cancelButton = new CSecondaryButton(SR.Cancel);
            this.cancelButton.Click += CancelButton_Click;
            // RightToLeft direction lays the header out from the right, so the Cancel button sits
            // at the right edge.
            this.topPanel = new NStackPanel()
            {
                UserClass = "HeaderContainer",
                Direction = ENHVDirection.RightToLeft
            };
            this.topPanel.Add(cancelButton);
        }

        #endregion
    }
}
