/*
 * Builds a tab that collects controller and door settings to enroll a KT-1 or KT-2 unit described
 * by an EnrollmentModel. The constructor lays out the widgets and then binds the Finish and Cancel
 * commands to them. On Finish, the wizard validates itself through EnrollmentWizardValidator,
 * which reads the public Controller, Door, Door2 and KTType properties. It then copies the child
 * controls' view-model values into an EnrollmentControllerModel and submits it through the view
 * model. After that it swaps this tab for a hardware setup tab built from the same model.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Newtonsoft.Json.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;

using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers;

using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Enrollments
{
    /// <summary>
    /// Tab view for the enrollment wizard; the controller card and the door card sit side by side
    /// inside a scrollable center, between the instructions and the Finish bar.
    /// </summary>
    public class EnrollmentWizard : TabViewBase 
	{
        /// <summary>
        /// Source data for the wizard; its KtType decides the title, the tutorial image, whether
        /// the second door card is shown and how the door validator behaves.
        /// </summary>
        private readonly EnrollmentModel enrollment;
        /// <summary>
        /// Holds the EnrollmentControllerModel assembled on Finish and performs the submission.
        /// </summary>
        private readonly EnrollmentWizardViewModel wizardViewModel;

        private NDockPanel mainPanel;
        private NScrollContent scrollContent;
        private NStackPanel topStackPanel;
        private NStackPanel centerStackPanel;
        private NStackPanel topActionBarPanel;
        private NStackPanel bottomActionBarPanel;
        private NStackPanel instructionPanel;
        private NStackPanel wizardPanel;
        private NStackPanel controllerCardPanel;

        private NStackPanel doorCardPanel;

        private CSecondaryButton cancelButton;
        private NButton finishButton;

        private NLabel instructionLabel;
        private NLabel controllerLabel;
        private NLabel doorLabel;

        /// <summary>
        /// The title is chosen by KtType: KT2 gets the KT-2 title and every other value gets the
        /// KT-1 title.
        /// </summary>
        public EnrollmentWizard(EnrollmentModel enrollment) : base("Status > KT - 1 enrollment wizard")
		{
            this.IsScrollable = false;
            this.enrollment = enrollment;
			Title = enrollment.KtType == KTTypes.KT2 ? Renvenor.Entrapass.Web.UI.Resources.SR.KTTwoEnrollmentWizard : (Renvenor.Entrapass.Web.UI.Resources.SR.KTOneEnrollmentWizard);
			this.wizardViewModel = new EnrollmentWizardViewModel();

			// Must run before SetCommands and the PrimaryButton assignment, because the buttons
			// those steps use are created here and are null until then.
			InitializeComponents(enrollment);
            SetCommands();

            PrimaryButton = finishButton;
        }

        private ControllerConfigurationControl controllerConfigurationControl;
        private DoorConfigurationControl doorConfigurationControl;
        /// <summary>
        /// Always created, even for KT-1 where it is never added to the layout. This lets
        /// FinishClick and the validators read it without a null check.
        /// </summary>
        private DoorConfigurationControl doorConfigurationControlKT2;

        /// <summary>
        /// These accessors exist so the validators, which only receive the wizard, can reach the
        /// child controls and the KT type.
        /// </summary>
        public DoorConfigurationControl Door => doorConfigurationControl;
        public DoorConfigurationControl Door2 => doorConfigurationControlKT2;
        public ControllerConfigurationControl Controller => controllerConfigurationControl;
        public KTTypes KTType => this.enrollment.KtType;

        private void SetCommands()
        {
            // Finish runs FinishClick asynchronously. A cancelled token during validation or
            // submission only abandons the click; any other exception is left to propagate.
            Command(async () =>
            {
                try
                {
                    await FinishClick();
                }
                catch (OperationCanceledException)
                {
                    // Ignore it.
                }
            }).ClickOn(finishButton, true);

            // Cancel pops this view with a Cancel result and submits nothing.
            Command(wizardViewModel, m =>
            {
                return new Action(() =>
                {
                    Navigation.PopView( ENWindowResult.Cancel);
                });
            }).ClickOn(cancelButton, true);
        }

        /// <summary>
        /// Validation comes first; when it fails nothing is built, submitted or closed. Otherwise
        /// the order is build the model, await the submission, close this tab, then open hardware
        /// setup.
        /// </summary>
        private async Task FinishClick()
        {
            var isValid = await Validations.ValidateAsync(new CommandModel
            {
                Source = this,
                Validator = new EnrollmentWizardValidator(),
                Widget = this
            }, this.CancellationToken);

            if (isValid)
            {
                // Returns the first of the two texts that is not blank. For example, ("", "Main")
                // gives "Main", ("Lobby", "Main") gives "Lobby", and two blank values give null.
                Func<string, string, string> pickTextBasedOnPriority = (optionA, optionB) =>
                {
                    if (!(string.IsNullOrWhiteSpace(optionA)))
                        return optionA;

                    if (!(string.IsNullOrWhiteSpace(optionB)))
                        return optionB;

                    return null;
                };

                // Unselected gateway, site or connection ids are null and become 0 through
                // GetValueOrDefault. The Second* fields are copied from the second door control
                // whatever the KT type, so for KT-1 they hold that unseen control's values.
                wizardViewModel.EnrollmentController = new EnrollmentControllerModel
                {
                    GatewayId = controllerConfigurationControl.ViewModel.SelectedGatewayId.GetValueOrDefault(),
                    SiteId = controllerConfigurationControl.ViewModel.SelectedSiteId.GetValueOrDefault(),
                    ConnectionId = controllerConfigurationControl.ViewModel.SelectedConnectionId.GetValueOrDefault(),
                    NewSiteConnectionType = controllerConfigurationControl.ViewModel.NewSiteConnectionType,
                    MACAddress = controllerConfigurationControl.ViewModel.MACAddress,
                    BillingZipId = controllerConfigurationControl.ViewModel.BillingZipPostalCode,
                    Description1 = doorConfigurationControl.ViewModel.PrimaryName,
                    Description2 = doorConfigurationControl.ViewModel.SecondaryName,
                    DoorContact = doorConfigurationControl.IsDoorContact,
                    RexContact = doorConfigurationControl.IsREX,
                    EnableExitReader = doorConfigurationControl.IsExitDoorEnabled,
                    SecondDescription1 = doorConfigurationControlKT2.ViewModel.PrimaryName,
                    SecondDescription2 = doorConfigurationControlKT2.ViewModel.SecondaryName,
                    SecondDoorContact = doorConfigurationControlKT2.IsDoorContact,
                    SecondEnableExitReader = doorConfigurationControlKT2.IsExitDoorEnabled,
                    SecondRexContact = doorConfigurationControlKT2.IsREX,
                    SiteConnectionDescription1 = pickTextBasedOnPriority(
                        controllerConfigurationControl.ViewModel.SiteDescription1, controllerConfigurationControl.ViewModel.ConnectionDescription1),
                    SiteConnectionDescription2 = pickTextBasedOnPriority(
                        controllerConfigurationControl.ViewModel.SiteDescription2, controllerConfigurationControl.ViewModel.ConnectionDescription2)
                };

                // Awaited before the tab is closed, so a failed or cancelled submission leaves the
                // wizard open with its inputs intact. The new hardware setup tab receives the same
                // EnrollmentControllerModel that was just submitted.
                await wizardViewModel.AddEnrollment(CancellationToken);

                //close the wizard tab
                ApplicationContext.Current.MainTab.CloseCurrentTabPageOrUndockedTab();

                //create the hardware view tab
                ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.HardwareSetupMenu, () =>
                    new Installation.HardwareSetup.HardwareSetupView(wizardViewModel.EnrollmentController));
            }
        }

        private void CancelClick()
        {
            Navigation.PopView(ENWindowResult.Cancel);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
        }

        /// <summary>
        /// The top area shows only the action bar that holds the Cancel button.
        /// </summary>
        public override NWidget GetTopWidget()
        {
            return topActionBarPanel;
        }

        /// <summary>
        /// The center area is the dock panel assembled in InitializeComponents.
        /// </summary>
        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents(EnrollmentModel model)
        {
            // The root dock panel; the instructions dock at the top, the Finish bar at the bottom
            // and the scroll area fills the remaining center.
            this.mainPanel = new NDockPanel()
            {
                VerticalPlacement = ENVerticalPlacement.Bottom,
                HorizontalPlacement = ENHorizontalPlacement.Right
            };
            // Declared as NScrollContent but created as CScrollContent, so the styling class
            // applies to that subclass.
            this.scrollContent = new CScrollContent() { UserClass = "EnrollmentScrollContent" };

            this.centerStackPanel = new NStackPanel { UserClass = "EnrollmentWizardCenterStack" };
            // Binding the minimum size to the parent's size makes the center stack fill the scroll
            // viewport at least, while still growing past it and scrolling when the cards are
            // larger.
            this.centerStackPanel.SetFx(NBoxElement.MinHeightProperty, "$Parent.Height");
            this.centerStackPanel.SetFx(NBoxElement.MinWidthProperty, "$Parent.Width");

            this.topStackPanel = new NStackPanel();

            // Right-to-left direction places the first item added at the far right, so the Cancel
            // button ends up right-aligned.
            this.topActionBarPanel = new NStackPanel { Direction = ENHVDirection.RightToLeft, UserClass = "HolidayActionBar", HorizontalSpacing = 10d } ;
            // The preferred width follows the grandparent's width so the bar spans the tab rather
            // than only its immediate container.
            this.topActionBarPanel.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.$Parent.Width");

            this.instructionPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 35d,
                VerticalPlacement = ENVerticalPlacement.Top,
                UserClass = "EnrollmentWizardInstructionStack"
            };

            this.wizardPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left
            };

            // Also right-to-left, so the Finish button is pinned to the right edge of the bottom
            // bar.
            this.bottomActionBarPanel = new NStackPanel
            {
                Direction = ENHVDirection.RightToLeft,
                VerticalPlacement = ENVerticalPlacement.Center,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                HorizontalSpacing = 10d,
                UserClass = "EnrollmentWizardActionBarStack"
            };

            // Both cards use the same style class and Fit placement, so they stretch to a common
            // height inside the horizontal wizard panel.
            this.controllerCardPanel = new NStackPanel { UserClass = "EnrollmentWizardCard", VerticalPlacement = ENVerticalPlacement.Fit };
            this.doorCardPanel = new NStackPanel { UserClass = "EnrollmentWizardCard", VerticalPlacement = ENVerticalPlacement.Fit };

            var controllerCardTitle = new NStackPanel { Direction = ENHVDirection.LeftToRight, VerticalPlacement = ENVerticalPlacement.Top, UserClass = "EnrollmentWizardCardTitle" };
            var doorCardTitle = new NStackPanel { Direction = ENHVDirection.LeftToRight, VerticalPlacement = ENVerticalPlacement.Top, UserClass = "EnrollmentWizardCardTitle" };

            this.cancelButton = new CSecondaryButton(SR.Cancel);
            this.finishButton = new NButton(SR.Finish);

            this.instructionLabel = new NLabel(SR.EnrollmentWizardDisclaimer);

            this.controllerLabel = new NLabel(SR.Controller)
            {
                VerticalPlacement = ENVerticalPlacement.Top
            };

            this.doorLabel = new NLabel(SR.Door)
            {
                VerticalPlacement = ENVerticalPlacement.Top
            };

            // When RecommendedGSI is null or not a whole number, TryParse leaves recommendedGSI at
            // 0. For example, "12" gives 12 and "abc" gives 0.
            int.TryParse(model.RecommendedGSI, out var recommendedGSI);

            this.controllerConfigurationControl = this.CreateControl<ControllerConfigurationControl>(() =>
                                                                 new ControllerConfigurationControl(model.MacAddress, model.SerialNumber, model.MasterConnectionName, recommendedGSI));

            // After creation, the I/O serial and fail-mode fields are hidden and the exit reader
            // field is forced visible. The next block gives the second door control the same
            // settings.
            this.doorConfigurationControl = this.CreateControl<DoorConfigurationControl>(() => new DoorConfigurationControl(string.Empty, true, true) { EnableDisableButtonVisible = false });
            this.doorConfigurationControl.IoSmartSerialField.Visibility = ENVisibility.Hidden;
            this.doorConfigurationControl.FailModelSwitchButtonField.Visibility = ENVisibility.Hidden;
            this.doorConfigurationControl.EnableExitReaderField.Visibility = ENVisibility.Visible;
            this.doorConfigurationControl.NamingField.NamingUniformHeights = ENUniformSize.None;

            // Configured the same way as the first door control so both door forms look alike when
            // KT2 shows them together.
            this.doorConfigurationControlKT2 = this.CreateControl<DoorConfigurationControl>(() => new DoorConfigurationControl(string.Empty, true, true) { EnableDisableButtonVisible = false });
            this.doorConfigurationControlKT2.IoSmartSerialField.Visibility = ENVisibility.Hidden;
            this.doorConfigurationControlKT2.FailModelSwitchButtonField.Visibility = ENVisibility.Hidden;
            this.doorConfigurationControlKT2.EnableExitReaderField.Visibility = ENVisibility.Visible;
            this.doorConfigurationControlKT2.NamingField.NamingUniformHeights = ENUniformSize.None;

            this.topActionBarPanel.Add(this.cancelButton);

            NImageBox tutorialImage;

            // Uses the enrollment field, which is the same object the constructor passed in as
            // model.
            tutorialImage = enrollment.KtType == KTTypes.KT2 ? new NImageBox(CResources.Image_Enrollment_Wizard_logo_KT2_png) : new NImageBox(CResources.Image_Enrollment_Wizard_logo_kt1_png);
            this.instructionPanel.Add(tutorialImage);
            this.instructionPanel.Add(this.instructionLabel);

            // The "1" and "2" labels number the cards as steps, matching the Step1 controller
            // validator and the Step2 door validator.
            controllerCardTitle.Add(new NLabel("1") { TextAlignment = ENContentAlignment.MiddleCenter });
            controllerCardTitle.Add(this.controllerLabel);
            this.controllerCardPanel.Add(controllerCardTitle);
            this.controllerCardPanel.Add(this.controllerConfigurationControl);

            doorCardTitle.Add(new NLabel("2") { TextAlignment = ENContentAlignment.MiddleCenter });
            doorCardTitle.Add(this.doorLabel);
            this.doorCardPanel.Add(doorCardTitle);
            this.doorCardPanel.Add(this.doorConfigurationControl);
            // Only KT2 shows a second door form, stacked under the first one in the same card.
            if (enrollment.KtType == KTTypes.KT2)
            {
                this.doorCardPanel.Add(this.doorConfigurationControlKT2);
            }

            this.bottomActionBarPanel.Add(this.finishButton);

            this.wizardPanel.Add(this.controllerCardPanel);
            this.wizardPanel.Add(this.doorCardPanel);

            this.centerStackPanel.Add(this.wizardPanel);

            this.scrollContent.Content = this.centerStackPanel;

            // Docking order matters here: the top and bottom areas are placed before the center
            // takes whatever space remains.
            this.mainPanel.Add(instructionPanel, ENDockArea.Top);
            this.mainPanel.Add(scrollContent, ENDockArea.Center);
            this.mainPanel.Add(this.bottomActionBarPanel, ENDockArea.Bottom);
        }
    }

    /// <summary>
    /// Combines both step rule sets, so a single ValidateAsync call in FinishClick checks the
    /// controller card and the door card together.
    /// </summary>
    public class EnrollmentWizardValidator : FluentValidation.AbstractValidator<EnrollmentWizard>
    {
        public EnrollmentWizardValidator()
        {
            this.Include(new EnrollmentWizardStep1Validator());
            this.Include(new EnrollmentWizardStep2Validator());
        }
    }

    public class EnrollmentWizardStep2Validator : ValidatorBase<EnrollmentWizard>
    {
        public EnrollmentWizardStep2Validator()
        {
            // A Custom rule returns a failure or null for success and stops at the first failure.
            // The second door is therefore only checked once the first door has a name.
            Custom(wiz =>
            {
                if (string.IsNullOrWhiteSpace(wiz.Door.ViewModel.PrimaryName))
                {
                    return new FluentValidation.Results.ValidationFailure(nameof(wiz.Door.ViewModel.PrimaryName), SR.MandatoryField);
                }
                // A second door name is required only for KT2. Both failures are reported under
                // the PrimaryName property name.
                if (string.IsNullOrWhiteSpace(wiz.Door2.ViewModel.PrimaryName) && wiz.KTType == KTTypes.KT2)
                {
                    return new FluentValidation.Results.ValidationFailure(nameof(wiz.Door.ViewModel.PrimaryName), SR.MandatoryField);
                }
                return null;
            });
        }
    }

    public class EnrollmentWizardStep1Validator : ValidatorBase<EnrollmentWizard>
    {
        public EnrollmentWizardStep1Validator()
        {
            // The billing postal code is required only when all three hold: Hattrix is set,
            // PassedThroughMaster is 0 and the code is blank.
            Custom(wiz => {
                var vm = wiz.Controller.ViewModel;
                if (vm.Hattrix && vm.PassedThroughMaster == 0 && string.IsNullOrWhiteSpace(vm.BillingZipPostalCode))
                {
                    return new FluentValidation.Results.ValidationFailure(nameof(vm.BillingZipPostalCode), SR.MandatoryField);
                }

                return null;
            });

            // There are two paths. With PassedThroughMaster at 0 and the radio grid displayed, the
            // selected radio option decides which field is mandatory; otherwise
            // NewSiteConnectionType decides.
            Custom(wiz =>
            {
                var vm = wiz.Controller.ViewModel;

                if (vm.PassedThroughMaster == 0 && vm.DisplayRadioButtonGrid)
                {
                    // The integer index is cast to the enum. An index that matches none of the
                    // four cases passes without a failure.
                    switch((SelectedRadioButtonIndex)vm.SelectedRadioButtonIndex)
                    {
                        case SelectedRadioButtonIndex.NewSite:
                            if (string.IsNullOrWhiteSpace(vm.SiteDescription1))
                                return new FluentValidation.Results.ValidationFailure(nameof(vm.SiteDescription1), SR.MandatoryField);
                            break;
                        case SelectedRadioButtonIndex.NewConnection:
                            if (string.IsNullOrWhiteSpace(vm.ConnectionDescription1))
                                return new FluentValidation.Results.ValidationFailure(nameof(vm.ConnectionDescription1), SR.MandatoryField);
                            break;
                        case SelectedRadioButtonIndex.ExistingConnection:
                            // Checks SelectedConnectionId but reports the failure under
                            // SelectedConnectionIndex, the name the field is presented under; the
                            // existing-site case follows the same pattern.
                            if (!vm.SelectedConnectionId.HasValue)
                                return new FluentValidation.Results.ValidationFailure(nameof(vm.SelectedConnectionIndex), SR.MandatoryField);
                            break;
                        case SelectedRadioButtonIndex.ExistingSite:
                            if (!vm.SelectedSiteId.HasValue)
                                return new FluentValidation.Results.ValidationFailure(nameof(vm.SelectedSiteIndex), SR.MandatoryField);
                            break;
                    }
                }
                else
                {
                    // Only the two new-connection types require a description; any other
                    // connection type passes this rule.
                    switch (vm.NewSiteConnectionType)
                    {
                        case NewSiteConnectionTypes.NewConnection:
                            if (string.IsNullOrWhiteSpace(vm.ConnectionDescription1))
                                return new FluentValidation.Results.ValidationFailure(nameof(vm.ConnectionDescription1), SR.MandatoryField);
                            break;
                        case NewSiteConnectionTypes.NewConnectionInNewSite:
                            if (string.IsNullOrWhiteSpace(vm.SiteDescription1))
                                return new FluentValidation.Results.ValidationFailure(nameof(vm.SiteDescription1), SR.MandatoryField);
                            break;
                    }
                }
                // Returning null tells the Custom rule that no failure was found.
                return null;
            });
        }
    }
}
