/*
 * Defines the validation rules and the tab view for a three-step add-controller wizard:
 * controller, door options, then review. The view builds one view model and gives that same
 * instance to all three step controls, so data entered in one step is visible in the later ones.
 * Each time the wizard tries to change step, the view runs the rules for the step being left and
 * cancels the move if any rule fails. When the move is allowed, it builds the next step's
 * contents. Finishing the wizard saves through the view model and closes the view on success.
 */
using System;
using System.Threading.Tasks;
using FluentValidation;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Wizard;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    public class ControllerWizardStep1Validator : AbstractValidator<ControllerWizardViewModel>
    {
        public ControllerWizardStep1Validator()
        {
            RuleFor(model => model.PrimaryName).NotEmpty().WithMessage(SR.ControllerNameRequired);
        }        
    }

    public class ControllerWizardStep1SerialNumberValidator : AbstractValidator<ControllerWizardViewModel>
    {
        public ControllerWizardStep1SerialNumberValidator()
        {
            // The pattern allows only hexadecimal digits in either case, so "A1b2" passes and "G7"
            // fails. Because of the "*", an empty value also matches, so this rule alone does not
            // require a serial number.
            RuleFor(model => model.SerialNnumber).Matches(new System.Text.RegularExpressions.Regex("^[a-fA-F0-9]*$"))
                .WithMessage(SR.InvalidSerialNumber);
        }
    }

    public class ControllerWizardStep2Validator : AbstractValidator<DoorConfigurationControlViewModel>
    {
        public ControllerWizardStep2Validator()
        {
            RuleFor(model => model.PrimaryName).NotEmpty().WithMessage(SR.DoorNameRequired);
        }
    }

    public class ControllerWizardStep2MergedValidator : AbstractValidator<DoorConfigurationMergedControlViewModel>
    {
        public ControllerWizardStep2MergedValidator()
        {
            // A merged door carries a left and a right name, and each is checked on its own, so
            // both can be reported at once.
            RuleFor(model => model.LeftPrimaryName).NotEmpty().WithMessage(SR.DoorNameRequired);
            RuleFor(model => model.RightPrimaryName).NotEmpty().WithMessage(SR.DoorNameRequired);
        }
    }
    public class ControllerWizardView : TabViewBase
    {
        #region Members
        
        private ControllerStepControl controllerStepControl;
        private DoorOptionsStepControl doorOptionsStepControl;
        private ReviewStepControl reviewStepControl;
        private WizardControl wizardControl;
        private WizardStep controllerStep;
        private WizardStep doorOptionsStep;
        private WizardStep reviewStep;
        private ControllerWizardViewModel viewModel;

        private NStackPanel topPanel;
        private NButton cancelButton;

        #endregion

        #region Constructor

        public ControllerWizardView(SiteGatewayFieldModel parentSiteGateway, object itemRef, bool isFirstController, ConnectionType? parentConnectionType)
            : base(ViewNameHelper.CreateViewName(ViewTopSection.Installation, ViewSubSection.HardwareSetup, HardwareSetupComponents.Controller, ViewOperation.Wizard))
        {
            Title = SR.AddController;
            // The view model is created before the wizard is built because each step control is
            // constructed with it.
            viewModel = new ControllerWizardViewModel(this, parentSiteGateway, isFirstController, parentConnectionType);
            viewModel.LoadReaderProtocol();
            InitializeTopPanel();
            InitializeWizardComponent();
            IsScrollable = false;

            // Only an integer item reference starts connection setup; a null reference or one of
            // any other type skips it.
            if (itemRef is int controllerId)
            {
                viewModel.InitializeConnection(controllerId);
            }

            Help = GetHelpFilePath.ControllerExpressSetupWindow;

            //Buttons at the bottom left
            SetActionButtons(wizardControl);
            // Change tracking starts last, so the setup work above it is not recorded as user
            // edits.
            StartTrackingChanges(viewModel.ControllerModel);
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public override void Created()
        {
            base.Created();
        }

        private void InitializeWizardComponent()
        {
            controllerStepControl = CreateControl(() => new ControllerStepControl(viewModel));
            doorOptionsStepControl = CreateControl(() => new DoorOptionsStepControl(viewModel));
            reviewStepControl = CreateControl(() => new ReviewStepControl(viewModel));

            controllerStep = new WizardStep(SR.Controller, controllerStepControl.GetWidget());
            doorOptionsStep = new WizardStep(SR.DoorOptions, doorOptionsStepControl.GetWidget());
            reviewStep = new WizardStep(SR.Review, reviewStepControl.GetWidget());
            // The wizard is built with its steps in this order, and the step-change handler relies
            // on these same step objects to tell where it is going.
            wizardControl = new WizardControl(false, controllerStep, doorOptionsStep, reviewStep);
            wizardControl.StepChanging += WizardControl_StepChanging;
        }

        private async Task<bool> ValidateStep(IValidator validator, IWidget widget, object source)
        {
            // Wraps the validator, the widget and the object being validated into one command
            // model. It then awaits the shared validation helper with this view's cancellation
            // token and returns whether validation passed.
            return await Validations.ValidateAsync(new CommandModel { Validator = validator, Widget = widget, Source = source }, CancellationToken);
        }
        
        private async Task<bool> ValidateStep(CommandModel model)
        {
            return await Validations.ValidateAsync(model, CancellationToken);
        }

        private async void WizardControl_StepChanging(object sender, WizardStepChangingEventArgs e)
        {
            if (e.NextStep == doorOptionsStep)
            {
                ControllerWizardStep1Validator controllerWizardStep1Validator = new ControllerWizardStep1Validator();
                ControllerWizardStep1SerialNumberValidator serialNumberValidator = new ControllerWizardStep1SerialNumberValidator();
                // The name rule runs first, and the serial number rule runs only if the name
                // passes, so at most one step-one error is raised per attempt.
                bool valid = await ValidateStep(controllerWizardStep1Validator, controllerStepControl, viewModel);
                if (valid) { valid = await ValidateStep(serialNumberValidator, controllerStepControl, viewModel); }
                if (!valid)
                {
                    e.Cancel = true;
                }
                else
                {
                    // Door controls are rebuilt when the wizard moves forward from the controller
                    // step or when none exist yet. Coming back from review to door options keeps
                    // the existing controls and their edits.
                    if (viewModel.DoorControls == null || e.CurrentStep == controllerStep)
                    {
                        doorOptionsStepControl.InitializeDoorControls();
                    }
                }
            }

            if (e.NextStep == reviewStep)
            {
                ControllerWizardStep2Validator controllerWizardStep2Validator = new ControllerWizardStep2Validator();
                ControllerWizardStep2MergedValidator controllerWizardStep2MergedValidator = new ControllerWizardStep2MergedValidator();
                // Neither loop stops at the first failure, so every merged and single door is
                // validated and each invalid one is flagged in the same pass.
                bool valid = true;
                foreach (var item in viewModel.DoorMergedControls)
                {
                    if (!await ValidateStep(controllerWizardStep2MergedValidator, item, item.ViewModel))
                    {
                        valid = false;
                    }
                }

                foreach (var item in viewModel.DoorControls)
                {
                    if (!await ValidateStep(controllerWizardStep2Validator, item, item.ViewModel))
                    {
                        valid = false;
                    }
                }

                if (valid)
                {
                    // The review contents are built only after every door has passed, so the
                    // review reflects validated door data.
                    reviewStepControl.InitializeControls();
                }
                else
                {
                    e.Cancel = true;
                }
            }

            // This check is separate from the step branches above, so a finish move always reaches
            // the save call, whatever the next step is.
            if (e.StepDirection == WizardDirection.Finish)
            {
                SaveController();
            }
        }

        private async void SaveController()
        {
            // The finish button stays disabled while the save is awaited and is turned back on in
            // the finally block, whatever the outcome.
            wizardControl.ToggleFinishButtonEnable(false);
            try
            {
                var ret = await viewModel.SaveViewModel();
                // A result of 1 clears tracked changes and closes the view with an OK result. A
                // result of -1 clears tracked changes but leaves the view open. Any other value
                // throws an exception.
                if (ret == 1)
                {
                    ClearTrackingChanges();
                    Navigation.PopView(ENWindowResult.OK);
                }
                else if (ret == -1)
                {
                    ClearTrackingChanges();
                }
                else
                {
                    throw new Exception("Error on Add Controller request");
                }
            }
            catch (SmartServiceExceptionBase ex)
            {
                // Service-layer exceptions are shown to the user in an error dialog with their
                // message.
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, ex.Message);
            }
            finally
            {
                wizardControl.ToggleFinishButtonEnable(true);
            }
        }

        /// <inheritdoc />
        public override NWidget GetCenterWidget()
        {
            // The base tab view places the wizard in the center area and the header panel returned
            // below in the top area.
            return wizardControl.GetWidget();
        }

        /// <inheritdoc />
        public override NWidget GetTopWidget()
        {
            return topPanel;
        }

        private void CancelButton_Click(NEventArgs arg)
        {
            // Closes this view with a Cancel result.
            Navigation.PopView(ENWindowResult.Cancel);
        }

        #endregion
        #region UI Initializers

        private void InitializeTopPanel()
        {
            cancelButton = new CSecondaryButton(SR.Cancel);
            cancelButton.Click += CancelButton_Click;
            // The header is a left-to-right stack styled by the "HeaderContainer" class, and it
            // holds only the cancel button.
            topPanel = new NStackPanel
            {
                UserClass = "HeaderContainer",
                Direction = ENHVDirection.LeftToRight
            };
            topPanel.Add(cancelButton);
        }

        #endregion
    }
}
