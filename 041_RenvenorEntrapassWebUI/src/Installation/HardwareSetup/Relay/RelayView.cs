/*
 * Builds and runs the edit screen for one relay. The constructor builds the naming, operating-mode
 * and tabbed activation, association and comment widgets. Created then loads the relay through
 * RelayViewModel, fills the camera, schedule and map combo boxes from its stored ids, and only
 * then wires bindings and the save and cancel commands. The combo boxes are not bound; one shared
 * handler copies each selection's Tag into RelayModel. Change tracking starts on RelayModel once
 * loading ends, and saving sends the model back through the view model before popping the view
 * with an OK result.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Controls.TabularContent;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay.Activation;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay.Association;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay.Comment;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay
{
    public class RelayView : TabViewBase
    {
        /// <summary>
        /// Owns RelayModel and the lookup calls. It is created in the constructor with Modify
        /// rights required to save, and every binding and combo box handler writes into it.
        /// </summary>
        private RelayViewModel viewModel;

        private const int MaxTotalSeconds = 65535;
        private string controllerDescription;

        private int siteGatewayId;

        private int relayId;

        private int connectionId;

        private NStackPanel mainPanel;

        private COkCancel okCancel;

        private CSwitchButton modeSwitchButton;

        private TabularContentControl tabularContentControl;

        private NamingControl namingControl;

        private RelayActivationControl activationControl;

        private RelayAssociationControl associationControl;

        private RelayCommentControl commentControl;

        private string ControllerDescription => controllerDescription;

        private int TotalSeconds { get; set; }

        /// <summary>
        /// The arguments are only stored here. The relay is fetched later in Created using relayId,
        /// connectionId picks the schedule owner, and controllerDescription becomes part of the tab
        /// control's header.
        /// </summary>
        public RelayView(int relayId, string controllerDescription, int siteGatewayId, int connectionId) : base(
                ViewNameHelper.CreateViewName(
                    ViewTopSection.Installation,
                    ViewSubSection.HardwareSetup,
                    HardwareSetupComponents.Relay,
                    ViewOperation.Edit))
        {
            Title = SR.EditRelay;

            this.controllerDescription = controllerDescription;
            this.siteGatewayId = siteGatewayId;
            this.relayId = relayId;
            this.connectionId = connectionId;

            viewModel = new RelayViewModel() { RightsNeededToSave = AccessExtendedRights.Modify };

            // InitializeComponents must run before SetActionButtons, because it is what creates
            // okCancel.
            InitializeComponents();

            Help = GetHelpFilePath.HardwareSetupRelayWindow;

            SetActionButtons(okCancel);
        }

        /// <summary>
        /// Runs only from LoadComboBoxAsync, after the relay and lists have loaded.
        /// </summary>
        private void InitializeBindings()
        {
            // OK follows SaveEnabled one way, so the user cannot change it directly.
            this.Binding(viewModel, m => m.SaveEnabled)
                    .On(okCancel.OkButton, w => w.Enabled)
                    .OneWay();

            // viewModel.RelayModel is read when this runs, so the bindings attach to whatever
            // model GetRelayAsync left in place. Only the primary name reports errors to a label.
            this.Binding(viewModel.RelayModel, m => m.PrimaryName)
                    .On(namingControl.PrimaryLanguage, t => t.Text)
                    .TwoWay()
                    .ErrorMessage(namingControl.PrimaryLanguageErrorMessageLabel)
                    .ErrorAssociation(namingControl.PrimaryLanguageLabel);

            this.Binding(viewModel.RelayModel, m => m.SecondaryName)
                    .On(namingControl.SecondaryLanguage, t => t.Text)
                    .TwoWay();

            this.Binding(viewModel.RelayModel, m => m.OperationMode)
                    .On(modeSwitchButton, c => c.Checked)
                    .Converter(new OperationModeToBooleanConverter())
                    .TwoWay();

            this.Binding(viewModel.RelayModel, m => m.Comment)
                    .On(commentControl.CommentTextBox, t => t.Text)
                    .TwoWay();

            // The timer lives on the view model, not on RelayModel. With the hh\:mm\:ss format, a
            // span of 1 hour 2 minutes 3 seconds shows as 01:02:03, and this field's errors appear
            // on the activation tab's error label.
            this.Binding(viewModel, m => m.TemporaryActivationTimer)
                .On(activationControl.ActivationTimerTextBox, t => t.Text)
                .Converter(new TimeSpanToStringConverter("hh\\:mm\\:ss"))
                .TwoWay()
                .ErrorMessage(activationControl.ActivationTimerErrorMessage)
                .ErrorAssociation(activationControl.ActivationTimerLabel);
        }

        private void InitializeCommands()
        {
            //save
            this.Command(viewModel, m => async () =>
                {
                    await viewModel.UpdateRelay(viewModel.RelayModel, CancellationToken);
                    // Controls and tracking are cleared before popping, so the view leaves with no
                    // pending changes recorded.
                    ClearControls();
                    ClearTrackingChanges();
                    Navigation.PopView(ENWindowResult.Ok);
                })
                .ClickOn(okCancel.OkButton, true)
                .Validate(new RelayValidator(viewModel))
                .ContinueWith(() => tabularContentControl.ValidateTabs(), ExecutionMode.OnError);

            //cancel
            this.Command(viewModel, m => () =>
                {
                    Navigation.PopView(ENWindowResult.Cancel);
                })
                .ClickOn(okCancel.CancelButton, false);
        }

        /// <summary>
        /// Fills viewModel.RelayModel. The combo box loaders all read ids from it, so this must
        /// finish first.
        /// </summary>
        private async Task GetRelayAsync(int relayId)
        {
            await viewModel.GetRelayByIdAsync(relayId, CancellationToken);
        }

        /// <summary>
        /// The caller awaits this, so exceptions here reach the caller. Bindings and commands are
        /// set up only after all three lists load, so the OK button has no save command until then.
        /// </summary>
        private async Task LoadComboBoxAsync(int connectionId)
        {
            // Each load awaits in turn, so an exception in one stops the later loads and skips
            // wiring bindings and commands.
            await LoadCameraComboBox();
            await LoadScheduleComboBoxAsync(connectionId);
            await LoadMapComboBoxAsync();
            InitializeBindings();
            InitializeCommands();
        }

        /// <summary>
        /// Loads the connection owner's schedules sorted by description and builds a second list
        /// without the extended ones. Each combo box gets the full or the restricted list,
        /// depending on the view model's allow-extended flag for it.
        /// </summary>
        private async Task LoadScheduleComboBoxAsync(int connectionId)
        {
            var scheduleList = (await viewModel.GetListOwnerAsync(connectionId, CancellationToken)).OrderBy(s => s.Description);

            var restrictedScheduleList = scheduleList;
            //fill restricted list
            if (restrictedScheduleList != null)
            {
                // The loop walks the sequence the variable held when it began, so reassigning
                // restrictedScheduleList inside it does not change what is visited. Each extended
                // schedule adds one more Where filter, at one GetScheduleByIdAsync call per
                // schedule. Example: schedules A, B and C with only B extended leave A and C.
                foreach (var schedule in restrictedScheduleList)
                {
                    var scheduleExtra = await viewModel.GetScheduleByIdAsync(schedule.Id, CancellationToken);
                    if (scheduleExtra.Extended == true)
                    {
                        restrictedScheduleList = restrictedScheduleList
                            .Where(sch => sch.Id != schedule.Id)
                            .OrderBy(s => s.Description);
                    }
                }
            }

            // A stored id of -1 marks that combo box Restricted. Only when both ids are -1 does
            // the method return before filling either box.
            if (viewModel.RelayModel.FkEnergizeSchedule == -1)
            {
                activationControl.ScheduleComboBox.Restricted = true;
            }
            if (viewModel.RelayModel.FkDeactivateSchedule == -1)
            {
                activationControl.DisableActionRelayComboBox.Restricted = true;
            }
            if (viewModel.RelayModel.FkEnergizeSchedule == -1 && viewModel.RelayModel.FkDeactivateSchedule == -1)
            {
                return;
            }

            var scheduleEnergizeList = (viewModel.EnergizeScheduleAllowExtended) ? scheduleList : restrictedScheduleList;
            var scheduledeactivateList = (viewModel.DeactivateScheduleAllowExtended) ? scheduleList : restrictedScheduleList;

            // An item is selected when its Tag matches the stored id. If no schedule id matches,
            // the box keeps no selection.
            foreach (var schedule in scheduleEnergizeList)
            {
                var scheduleItem = new NComboBoxItem(schedule.Description) { Tag = schedule.Id };
                activationControl.ScheduleComboBox.Items.Add(scheduleItem);

                if (schedule.Id == viewModel.RelayModel.FkEnergizeSchedule)
                {
                    activationControl.ScheduleComboBox.SelectedItem = scheduleItem;
                }
            }

            foreach (var schedule in scheduledeactivateList)
            {
                var scheduleItem = new NComboBoxItem(schedule.Description) { Tag = schedule.Id };
                activationControl.DisableActionRelayComboBox.Items.Add(scheduleItem);

                if (schedule.Id == viewModel.RelayModel.FkDeactivateSchedule)
                {
                    activationControl.DisableActionRelayComboBox.SelectedItem = scheduleItem;
                }
            }
        }

        /// <summary>
        /// Maps are keyed by GraphicId rather than an Id, so both the Tag and the match against
        /// RelayModel.GraphicId use GraphicId. The list is fetched before the -1 check.
        /// </summary>
        private async Task LoadMapComboBoxAsync()
        {
            var mapList = await viewModel.GetListAsync(MapExtraFieldType.None, CancellationToken);

            if (viewModel.RelayModel.GraphicId == -1)
            {
                associationControl.MapComboBox.Restricted = true;
                return;
            }

            if (mapList.Any())
            {
                foreach (var map in mapList.OrderBy(m => m.Description))
                {
                    var item = new NComboBoxItem(map.Description) { Tag = map.GraphicId };
                    associationControl.MapComboBox.Items.Add(item);

                    if (viewModel.RelayModel.GraphicId == map.GraphicId)
                    {
                        associationControl.MapComboBox.SelectedItem = item;
                    }
                }
            }
        }

        private async Task LoadCameraComboBox()
        {
            // Unlike the map loader, this returns before fetching anything when the stored id is
            // -1.
            if (viewModel.RelayModel.VideoViewId == -1)
            {
                associationControl.CameraVideoComboBox.Restricted = true;
                return;
            }

            var cameraList = await viewModel.GetListOwnerByAsync(FilterTypeVideoView.IncludeAllInIntegrated);

            if (cameraList.Any())
            {
                // Cameras are grouped by Component and sorted by Description within each group.
                // Tag holds the camera Id that RelayModel.VideoViewId stores.
                foreach (var camera in cameraList.OrderBy(camera => camera.Component).ThenBy(camera => camera.Description))
                {
                    var item = new NComboBoxItem(camera.Description) { Tag = camera.Id };
                    associationControl.CameraVideoComboBox.Items.Add(item);

                    if (viewModel.RelayModel.VideoViewId == camera.Id)
                    {
                        associationControl.CameraVideoComboBox.SelectedItem = item;
                    }
                }
            }
        }

        /// <summary>
        /// Handles change events from both the activation and association controls. It routes by
        /// comparing the sender with each combo box and writes the selected Tag into RelayModel, or
        /// 0 when the selection is cleared. Any sender that is none of the first three boxes is
        /// treated as the deactivate-schedule box.
        /// </summary>
        private void RelayComboBox_SelectedIndexChanged(object sender, NValueChangeEventArgs arg)
        {
            var comboBox = (NComboBox)arg.CurrentTargetNode;

            if (comboBox == associationControl.MapComboBox)
            {
                // Example: choosing a map item tagged 12 sets GraphicId to 12, and clearing the
                // selection sets 0, not -1.
                viewModel.RelayModel.GraphicId = (comboBox.SelectedItem != null) ? (int)comboBox.SelectedItem.Tag : 0;
                return;
            }
            if (comboBox == associationControl.CameraVideoComboBox)
            {
                viewModel.RelayModel.VideoViewId = (comboBox.SelectedItem != null) ? (int)comboBox.SelectedItem.Tag : 0;
                return;
            }
            if (comboBox == activationControl.ScheduleComboBox)
            {
                viewModel.RelayModel.FkEnergizeSchedule = (comboBox.SelectedItem != null) ? (int)comboBox.SelectedItem.Tag : 0;
            }
            else
            {
                viewModel.RelayModel.FkDeactivateSchedule = (comboBox.SelectedItem != null) ? (int)comboBox.SelectedItem.Tag : 0;
            }
        }

        /// <summary>
        /// This is async void, so the caller does not wait for it; IsBusy covers the load instead.
        /// </summary>
        public override async void Created()
        {
            base.Created();

            try
            {
                // The relay must load before the lists, since each loader reads its ids from
                // RelayModel.
                IsBusy = true;

                await GetRelayAsync(relayId);
                // This is awaited, so change tracking and clearing IsBusy run after the lists
                // have loaded.
                await LoadComboBoxAsync(connectionId);
                // Tracking begins only after the combo boxes are filled, so values set while
                // filling them form part of the baseline rather than counting as edits.
                StartTrackingChanges(viewModel.RelayModel);
            }
            catch (OperationCanceledException)
            {
            }

            // Reached after success and after a cancellation, which the empty catch swallows.
            IsBusy = false;
        }

        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// The same okCancel is also handed to SetActionButtons in the constructor.
        /// </summary>
        public override NWidget GetTopWidget()
        {
            return okCancel;
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel();

            okCancel = new COkCancel(SR.Save)
            {
                Padding = new NMargins(0, 10, 25, 10)
            };

            // The order sets the layout: the name and mode body sits above the tabs.
            mainPanel.Add(InitializeBodyPanel());
            mainPanel.Add(InitializeTabControl());
        }

        private TabularContentControl InitializeTabControl()
        {
            // The header joins the controller label, a colon and the controller description passed
            // to the constructor.
            tabularContentControl = new TabularContentControl(SR.Controller + SR.ColonCharacter + ControllerDescription);

            activationControl = CreateControl(() => new RelayActivationControl());
            // Both controls raise their combo box changes into the same handler, which tells them
            // apart by sender.
            activationControl.ActivationComboBoxChange += RelayComboBox_SelectedIndexChanged;

            associationControl = CreateControl(() => new RelayAssociationControl());
            associationControl.AssociationComboBoxChange += RelayComboBox_SelectedIndexChanged;

            commentControl = CreateControl(() => new RelayCommentControl());

            // Tabs appear in the order they are added: activation, association, then comments.
            tabularContentControl.Add(SR.Activation, activationControl, true);
            tabularContentControl.Add(SR.Association, associationControl);
            tabularContentControl.Add(SR.Comments, commentControl, false, null, SR.AddComment);

            return tabularContentControl;
        }

        private NStackPanel InitializeBodyPanel()
        {
            // This local shadows the field of the same name; it is only the top body panel, which
            // InitializeComponents then adds to the field's panel.
            var mainPanel = new NStackPanel()
                                .DarkUserClass()
                                .Direction(ENHVDirection.TopToBottom)
                                .AddUserClass("HardwareCrudDeviceTopContainer");

            var namingPanel = new NStackPanel();

            namingControl = CreateControl(() => new NamingControl(ENHVDirection.TopToBottom, SR.RelayName, true, MaxLengthType.Auto)
            {
                ComponentType = ComponentType.Relay
            });

            namingPanel.Add(namingControl);

            var operatingModePanel = new NStackPanel();//container

            var modePanel = new NStackPanel { Padding = new NMargins(15, 15, 15, 0) };

            var operatingModeLabel = new CH4Label(SR.OperatingMode).AddUserClass("Separator");
            var modeLabel = new CFieldLabel(SR.Mode);
            var modeSwitchButtonContainer = new NStackPanel { HorizontalPlacement = ENHorizontalPlacement.Left }; // to be left justified
            // Starts Checked while no binding exists yet; the OperationMode binding is attached
            // only after the relay has loaded.
            modeSwitchButton = new CSwitchButton(SR.Normal, SR.Reverse) { Checked = true };
            modeSwitchButtonContainer.Add(modeSwitchButton);

            modePanel.Add(modeLabel);
            modePanel.Add(modeSwitchButtonContainer);

            operatingModePanel.Add(operatingModeLabel);
            operatingModePanel.Add(modePanel);

            mainPanel.Add(namingPanel);
            mainPanel.Add(operatingModePanel);

            return mainPanel;
        }

        /// <summary>
        /// Sets the Resume state and passes the window result and data straight to the tab control.
        /// Nothing here reads them itself.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            State = ContentWidgetState.Resume;
            tabularContentControl.Resume(windowResult, data);
        }
    }
}
