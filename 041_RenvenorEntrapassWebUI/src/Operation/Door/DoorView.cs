/*
 * Provides the screen for editing a door. The constructor builds only the view model, the empty
 * center panel and the Save/Cancel bar. Created then loads the gateway and the door, builds the
 * information control and the tabs the loaded door supports, binds them and wires the commands.
 * Bindings and commands refer to controls made in InitializeControls, so they must run after it.
 * Save validates with DoorValidator and then calls SaveAsync. On success it clears change tracking
 * and pops the view with OK.
 */
using System;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Door.Association;
using Renvenor.Entrapass.Web.UI.Controls.Door.Comment;
using Renvenor.Entrapass.Web.UI.Controls.Door.Contact;
using Renvenor.Entrapass.Web.UI.Controls.Door.Elevator;
using Renvenor.Entrapass.Web.UI.Controls.Door.Information;
using Renvenor.Entrapass.Web.UI.Controls.Door.Intrusion;
using Renvenor.Entrapass.Web.UI.Controls.Door.Keypad;
using Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe;
using Renvenor.Entrapass.Web.UI.Controls.Door.Rex;
using Renvenor.Entrapass.Web.UI.Controls.TabularContent;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.Door
{
    /// <summary>
    /// Represents the Door view.
    /// </summary>
    /// <seealso cref="TabViewBase" />
    public class DoorView : TabViewBase
    {
        /// <summary>
        /// Created once in the constructor; its Has... flags, read after loading, decide which tabs
        /// and bindings exist.
        /// </summary>
        private readonly DoorViewModel viewModel;
        /// <summary>
        /// Shown in the tab header after the controller label and a colon.
        /// </summary>
        private string controllerDescription;
        /// <summary>
        /// Always created in CreateTabularContent and always bound to IsMultiSwipeEnabled, even
        /// when no multi-swipe tab is added.
        /// </summary>
        private CSwitchButton multiSwipewitchButton;
        /// <summary>
        /// Assigned only when HasDoorMultiSwipeControl is true, otherwise it stays null; the
        /// multi-swipe bindings check the same flag before using it.
        /// </summary>
        private DoorMultiSwipeControl doorMultiSwipeControl;
        /// <summary>
        /// Created in InitializeComponents; it serves both as the top widget and as the action
        /// buttons.
        /// </summary>
        private COkCancel okCancelButton;
        /// <summary>
        /// Laid out left to right: the information control first, then the tabs.
        /// </summary>
        private CStackPanel centerPanel;
        private DoorInformationControl doorInformationControl;
        /// <summary>
        /// Assigned in CreateTabularContent; Resume uses it, and so does tab validation after a
        /// failed save.
        /// </summary>
        private TabularContentControl tabularContentControl;


        /// <summary>
        /// Initializes a new instance of the <see cref="DoorView" /> class.
        /// </summary>
        /// <param name="model">Instance of <see cref="DoorFieldModel" /> containing required data.</param>
        /// <param name="controllerDescription">The controller description.</param>
        /// <param name="isGlobalGateway">if set to <c>true</c> [is global gateway].</param>
        public DoorView(DoorFieldModel model, string controllerDescription, bool isGlobalGateway = false)
            : base(ViewNameHelper.CreateViewName(
                                                        ViewTopSection.Installation,
                                                        ViewSubSection.HardwareSetup,
                                                        HardwareSetupComponents.Door,
                                                        ViewOperation.Edit))
        {
            Title = SR.EditDoor;
            this.controllerDescription = controllerDescription;
            // The view model gets the gateway flag and the extended right needed to save.
            viewModel = new DoorViewModel(model)
            {
                IsGlobalGateway = isGlobalGateway,
                RightsNeededToSave = AccessExtendedRights.ModifySelected,
            };
            // Must run before SetActionButtons, because it creates okCancelButton.
            InitializeComponents();
            InitializeVariable();
            SetActionButtons(okCancelButton);
        }

        private string ControllerDescription => controllerDescription;

        private void InitializeVariable()
        {
            // Help path opened for this window.
            Help = GetHelpFilePath.HardwareSetupDoorWindow;
        }

        /// <inheritdoc/>
        public override void Resume(ENWindowResult windowResult, object data)
        {
            // Marks the view as resumed, then passes the result and data from the view that closed
            // to the tab control.
            State = ContentWidgetState.Resume;
            tabularContentControl.Resume(windowResult: windowResult, data: data);
        }

        /// <inheritdoc/>
        public override async void Created()
        {
            base.Created();

            try
            {
                // The view shows as busy while the gateway and the door load.
                IsBusy = true;

                // Called before the door load and not awaited here.
                viewModel.LoadGateway(CancellationToken);
                // Loads the door by the Id of the field model given to the constructor; cancelling
                // the view's token ends the load.
                await viewModel.LoadAsync(viewModel.DoorFieldModel.Id, CancellationToken);
                // Controls are built only now, because which tabs exist depends on the loaded
                // data.
                InitializeControls();
                InitializeBindings();
                InitializeCommands();

                // Change tracking starts on the loaded DoorModel only after the controls are
                // built, bound and wired.
                this.StartTrackingChanges<DoorModel>(model: viewModel.DoorModel);
            }
            catch (OperationCanceledException)
            {
            }

            // Reached after a finished load or a cancelled one; on cancel the controls are never
            // built.
            IsBusy = false;
        }

        private void InitializeBindings()
        {
            // The Save button's Enabled state follows SaveEnabled, from view model to button only.
            this.Binding(viewModel, frommodel => frommodel.SaveEnabled)
                .On(okCancelButton.OkButton, tomodel => tomodel.Enabled)
                .OneWay();

            // Two-way, so toggling the switch writes IsMultiSwipeEnabled back and model changes
            // move the switch.
            this.Binding(viewModel, frommodel => frommodel.IsMultiSwipeEnabled)
                .On(multiSwipewitchButton, tomodel => tomodel.Checked)
                .TwoWay();

            #region DoorMultiSwipeControl
            // Guarded because doorMultiSwipeControl is null when the door has no multi-swipe
            // support.
            if (viewModel.HasDoorMultiSwipeControl)
            {
                // Each parameter field of the double and triple swipe settings gets its Enabled
                // state from its own view model flag.
                this.Binding(viewModel, frommodel => frommodel.IsScheduleComboBoxEnabled)
                    .On(doorMultiSwipeControl.ScheduleComboBox, tomodel => tomodel.Enabled)
                    .OneWay();

                this.Binding(viewModel, frommodel => frommodel.IsDoubleSwipeActionEnabled)
                    .On(doorMultiSwipeControl.DoubleDoorSwipeParametersControl.SwipeActionComboBox, tomodel => tomodel.Enabled)
                    .OneWay();

                this.Binding(viewModel, frommodel => frommodel.IsDoubleSwipeDelayEnabled)
                    .On(doorMultiSwipeControl.DoubleDoorSwipeParametersControl.DelayMaskTextBox, tomodel => tomodel.Enabled)
                    .OneWay();

                this.Binding(viewModel, frommodel => frommodel.IsDoubleSwipeRelayEnabled)
                    .On(doorMultiSwipeControl.DoubleDoorSwipeParametersControl.SwipeActionRelayComboBox, tomodel => tomodel.Enabled)
                    .OneWay();

                this.Binding(viewModel, frommodel => frommodel.IsDoubleSwipeRelockEnabled)
                    .On(doorMultiSwipeControl.DoubleDoorSwipeParametersControl.RelockOnAccessOnSwipeCheckbox, tomodel => tomodel.Enabled)
                    .OneWay();

                this.Binding(viewModel, frommodel => frommodel.IsTripleSwipeActionEnabled)
                    .On(doorMultiSwipeControl.TripleDoorSwipeParametersControl.SwipeActionComboBox, tomodel => tomodel.Enabled)
                    .OneWay();

                this.Binding(viewModel, frommodel => frommodel.IsTripleSwipeDelayEnabled)
                    .On(doorMultiSwipeControl.TripleDoorSwipeParametersControl.DelayMaskTextBox, tomodel => tomodel.Enabled)
                    .OneWay();

                this.Binding(viewModel, frommodel => frommodel.IsTripleSwipeRelayEnabled)
                    .On(doorMultiSwipeControl.TripleDoorSwipeParametersControl.SwipeActionRelayComboBox, tomodel => tomodel.Enabled)
                    .OneWay();

                this.Binding(viewModel, frommodel => frommodel.IsTripleSwipeRelockEnabled)
                    .On(doorMultiSwipeControl.TripleDoorSwipeParametersControl.RelockOnAccessOnSwipeCheckbox, tomodel => tomodel.Enabled)
                    .OneWay();

                // Maps the flag to the switch's Visibility through the converter; since this sits
                // inside the guard, it runs only when the flag is true.
                this.Binding(viewModel, frommodel => frommodel.HasDoorMultiSwipeControl)
                    .On(multiSwipewitchButton, tomodel => tomodel.Visibility)
                    .Converter(new BooleanToENVisibilityConverter())
                    .OneWay();
            }
            #endregion            
        }

        private void InitializeCommands()
        {
            // Clicking OK runs DoorValidator on the door first; when validation fails,
            // ValidateTabs runs so the tabs reflect the errors.
            this.Command(viewModel.DoorModel, m => async () => await SaveClick())
                .ClickOn(okCancelButton.OkButton, true)
                .Validate(new DoorValidator(viewModel), null, false)
                .ContinueWith(() => tabularContentControl.ValidateTabs(), ExecutionMode.OnError);

            // Pressing the multi-swipe switch resets the hints in the multi-swipe control.
            this.Command(viewModel.DoorModel, m => () => doorMultiSwipeControl.ResetSwipeHints())
                .MouseDownOn(multiSwipewitchButton);

            // Cancel pops the view with a Cancel result and saves nothing.
            this.Command(viewModel, m => () => Navigation.PopView(ENWindowResult.Cancel, null))
                .ClickOn(okCancelButton.CancelButton, false);
        }

        private async Task SaveClick()
        {
            IsBusy = true;

            try
            {
                // The view closes only when SaveAsync returns true; on false it stays open with
                // the edits kept.
                if (await viewModel.SaveAsync(cancellationToken: CancellationToken))
                {
                    // Tracking is cleared before the pop, so the saved edits no longer count as
                    // pending changes.
                    ClearTrackingChanges();
                    Navigation.PopView(ENWindowResult.OK, null);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // In finally, so the busy state is cleared after success, false, cancellation or
                // any other exception.
                IsBusy = false;
            }
        }

        /// <inheritdoc/>
        public override NWidget GetCenterWidget()
        {
            // Exists from construction, but it is empty until Created adds the content.
            return centerPanel;
        }

        /// <inheritdoc/>
        public override NWidget GetTopWidget()
        {
            return okCancelButton;
        }

        /// <summary>
        /// Builds only the shell, which must exist before any data loads; the content is added to
        /// centerPanel later.
        /// </summary>
        private void InitializeComponents()
        {
            // Center Panel
            centerPanel = new CStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "HarwareSetupContainer",
            };

            // Buttons
            okCancelButton = new COkCancel(SR.Save)
            {
                Padding = new NMargins(left: 0, top: 10, right: 25, bottom: 10),
            };
        }

        /// <summary>
        /// The information control is added before the tabs, which places it on the left in the
        /// left-to-right panel.
        /// </summary>
        private void InitializeControls()
        {
            // Inputs
            doorInformationControl = CreateControl(() => new DoorInformationControl(viewModel));

            centerPanel.Add(doorInformationControl);
            centerPanel.Add(CreateTabularContent());
        }

        /// <summary>
        /// Create Tabularcontent for Door View
        /// </summary>
        private TabularContentControl CreateTabularContent()
        {
            // The header reads as the Controller label, a colon character and the description
            // given to the constructor.
            tabularContentControl = CreateControl(() => new TabularContentControl(SR.Controller + SR.ColonCharacter + ControllerDescription));

            // Each tab is added only when its view model flag is set, in this fixed order; with no
            // flags set, the tab control is added empty.
            if (viewModel.HasSaltoControl)
            {
                var saltoControl = CreateControl(() => new SaltoControl(viewModel));
                tabularContentControl.Add(SR.Salto, saltoControl, false);
            }
            if (viewModel.HasDoorContactControl)
            {
                var doorContactControl = CreateControl(() => new DoorContactControl(viewModel));
                tabularContentControl.Add(SR.Contact, doorContactControl, false);
            }
            if (viewModel.HasDoorRexControl)
            {
                var doorRexControl = CreateControl(() => new DoorRexControl(viewModel));
                tabularContentControl.Add(SR.DoorRex, doorRexControl, false);
            }
            if (viewModel.HasDoorElevatorControl)
            {
                var doorElevatorControl = CreateControl(() => new DoorElevatorControl(viewModel));
                tabularContentControl.Add(SR.Elevator, doorElevatorControl, false);
            }
            if (viewModel.HasDoorKeypadControl)
            {
                var doorKeypadControl = CreateControl(() => new DoorKeypadControl(viewModel));
                tabularContentControl.Add(SR.Keypad, doorKeypadControl, false);
            }


            // Created even without a multi-swipe tab, because InitializeBindings binds it in every
            // case.
            multiSwipewitchButton = new CSwitchButton(SR.Enable, SR.Disable);
            if (viewModel.HasDoorMultiSwipeControl)
            {
                doorMultiSwipeControl = CreateControl(() => new DoorMultiSwipeControl(viewModel));
                // The switch is passed along with this tab and appears with it.
                tabularContentControl.Add(SR.DoorMultiSwipe, doorMultiSwipeControl, false, multiSwipewitchButton);
            }
            if (viewModel.HasDoorIntrusionControl)
            {
                var doorIntrusionControl = CreateControl(() => new DoorIntrusionControl(viewModel));
                tabularContentControl.Add(SR.DoorIntrusion, doorIntrusionControl, false);
            }
            if (viewModel.HasDoorAssociationControl)
            {
                var doorAssociationControl = CreateControl(() => new DoorAssociationControl(viewModel));
                tabularContentControl.Add(SR.DoorAssociation, doorAssociationControl, false);
            }
            if (viewModel.HasDoorComment)
            {
                var doorCommentControl = CreateControl(() => new DoorCommentControl(viewModel));
                tabularContentControl.Add(SR.Comments, doorCommentControl, false);
            }
            // The same instance is stored in the field, so Resume and tab validation reach these
            // tabs.
            return tabularContentControl;
        }       
    }
}
