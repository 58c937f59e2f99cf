/*
 * Builds the top section of the input editing screen: a naming control with a wireless icon beside
 * it, and an "operating mode" area with two switches on the left and two combo boxes and a
 * checkbox on the right. The constructor builds the whole widget tree. Created then fills the
 * schedule and relay combo boxes once, loading both in parallel. It attaches the data bindings
 * only after that, so both the widgets and the view-model selections already exist. The tree's
 * root goes to the host through GetWidget.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Linq;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input
{
    public class EditInputTopPanelControl : ControlBase
    {
        #region Fields
        /// <summary>
        /// Guards Created so loading and binding happen once per control. It is set before the
        /// first await, so a repeated Created call during loading also skips the work.
        /// </summary>
        private bool dataLoaded;
        /// <summary>
        /// Source for every binding and for the ids used to query schedules and relays; set once in
        /// the constructor.
        /// </summary>
        private InputViewModel viewModel;

        private NStackPanel mainPanel;
        private NStackPanel leftPanel;
        private NStackPanel rightPanel;

        private NStackPanel normalConditionPanel;
        private NStackPanel operatingModePanel;
        private NStackPanel eventMessagePanel;
        private NStackPanel monitoringSchedulePanel;
        private NStackPanel activateRelayPanel;
        private NStackPanel operatingModeContent;

        private CSwitchButton normalConditionSwitch;
        private CSwitchButton eventMessageSwitch;
        private CComboBox monitoringScheduleComboBox;
        private CComboBox activateRelayComboBox;
        private CCheckbox activateRelayCheckBox;

        private NamingControl namingControl;
        private NImageBox wifiIcon;

        private CFieldLabel normalConditionLabel;
        private CFieldLabel eventMessageLabel;
        private CFieldLabel monitoringScheduleLabel;
        private CFieldLabel activateRelayLabel;
        private CH4Label operatingModeLabel;
        #endregion

        public EditInputTopPanelControl(InputViewModel model)
        {
            this.viewModel = model;
            this.InitializeComponents();
        }

        #region Overridden Methods
        /// <summary>
        /// Runs as async void, so callers cannot await it. A cancellation from the control's
        /// CancellationToken during loading is swallowed, and any other exception leaves the method
        /// unobserved.
        /// </summary>
        public override async void Created()
        {
            try
            {
                base.Created();

                if (!this.dataLoaded)
                {
                    this.dataLoaded = true;

                    this.View.IsBusy = true;
                    // Both lists are fetched concurrently; WhenAll finishes when both loaders
                    // finish, and rethrows if either fails, so SetBindings below is reached only
                    // after both succeed.
                    await Task.WhenAll(this.InitializeMonitoringScheduleComboBoxAsync(), this.InitializeActiveRelayComboBoxAsync());

                    // Bindings are attached only after the loaders have added the items and
                    // assigned the matching SelectedItem on both the combo boxes and the view
                    // model.
                    this.SetBindings();
                    this.View.IsBusy = false;
                }
            }
            catch (System.OperationCanceledException)
            {
            }
        }
        #endregion

        #region Private Methods
        private void SetBindings()
        {
            // Two-way binding of the primary name, with validation errors routed to the naming
            // control's error label and associated with its primary-language label.
            this.Binding(this.viewModel, m => m.PrimaryName)
               .On(this.namingControl.PrimaryLanguage, t => t.Text).TwoWay()
               .ErrorMessage(this.namingControl.PrimaryLanguageErrorMessageLabel)
               .ErrorAssociation(this.namingControl.PrimaryLanguageLabel);

            this.Binding(this.viewModel, m => m.SecondaryName)
                .On(this.namingControl.SecondaryLanguage, t => t.Text).TwoWay();

            // ExternalDoor drives two widgets: the wireless icon here and the left panel below,
            // each through its own BooleanToENVisibilityConverter instance built with different
            // arguments.
            this.Binding(this.viewModel.InputModel, m => m.ExternalDoor)
                .On(this.wifiIcon, t => t.Visibility)
                    .Converter(new BooleanToENVisibilityConverter(), false)
                    .OneWay();

            this.Binding(this.viewModel.InputModel, m => m.ExternalDoor)
                .On(this.leftPanel, t => t.Visibility)
                    .Converter(new BooleanToENVisibilityConverter(true, true), false)
                    .OneWay();

            this.Binding(this.viewModel, m => m.NormalCondition)
               .On(this.normalConditionSwitch, t => t.Checked).TwoWay();

            this.Binding(this.viewModel, m => m.EventMessage)
               .On(this.eventMessageSwitch, t => t.Checked).TwoWay();

            // Selection is exchanged as the NComboBoxItem itself, whose Tag holds the schedule id
            // set by InitializeMonitoringScheduleComboBoxAsync.
            this.Binding(this.viewModel, m => m.MonitoringScheduleSelectedItem)
             .On(this.monitoringScheduleComboBox, t => t.SelectedItem).TwoWay();

            // The combo box's Restricted state is derived one-way from the stored schedule foreign
            // key through ItemIdToRestrictedConverter, separately from the selected item.
            this.Binding(this.viewModel, m => m.InputModel.FkMonitorScheduleId)
                            .On(this.monitoringScheduleComboBox, t => t.Restricted)
                            .Converter(new ItemIdToRestrictedConverter(), false)
                            .OneWay();

            this.Binding(this.viewModel, m => m.ActivateRelaySelectedItem)
              .On(this.activateRelayComboBox, t => t.SelectedItem).TwoWay();

            // Same pattern as the schedule combo box, keyed on the stored activate-relay foreign
            // key.
            this.Binding(this.viewModel, m => m.InputModel.FkInputActivateRelay)
                            .On(this.activateRelayComboBox, t => t.Restricted)
                            .Converter(new ItemIdToRestrictedConverter(), false)
                            .OneWay();

            this.Binding(this.viewModel, m => m.ActivateRelayTempChecked)
              .On(this.activateRelayCheckBox, t => t.Checked).TwoWay();

            // The normal-condition switch panel is shown or hidden from IsStandardInputType. The
            // event-message panel has no such binding.
            this.Binding(this.viewModel, m => m.IsStandardInputType)
              .On(this.normalConditionPanel, t => t.Visibility)
              .Converter(new BooleanToENVisibilityConverter(true, false), false)
              .OneWay();
        }

        /// <summary>
        /// Fills the monitoring schedule list. Both branches issue the same service query. The else
        /// branch additionally fetches each schedule's details one by one and drops those marked
        /// Extended.
        /// </summary>
        private async Task InitializeMonitoringScheduleComboBoxAsync()
        {
            System.Collections.Generic.IEnumerable<ScheduleFieldModel> scheduleList;
            if (this.viewModel.MonitoringScheduleAllowExtended == true) // Monitoring Schedule
            {
                scheduleList = await ApplicationContext.Current.ScheduleService.GetListOwnerAsync(this.viewModel.ConnectionId, false, ScheduleExtraFieldType.Standard, CancellationToken);
            }
            else // Normal Schedule
            {
                scheduleList = await ApplicationContext.Current.ScheduleService.GetListOwnerAsync(this.viewModel.ConnectionId, false, ScheduleExtraFieldType.Standard, CancellationToken);
                foreach (var schedule in scheduleList)
                {
                    // One awaited detail request per schedule, made sequentially, so the cost
                    // grows with the number of schedules.
                    var scheduleDetail = await this.viewModel.GetScheduleByIdAsync(schedule.Id, CancellationToken);
                    if (scheduleDetail.Extended == true)
                    {
                        // Reassigning scheduleList does not disturb the running foreach, which
                        // still walks the original sequence. Each removal chains another lazy
                        // Where and OrderBy. Example: schedules 1, 2 (extended), 3 end up as 1 and
                        // 3 sorted by Description. If none is extended, the service order is kept
                        // unsorted.
                        scheduleList = scheduleList.Where(sch => sch.Id != schedule.Id).OrderBy(s => s.Description);
                    }
                }
            }
            
            // The chained query is evaluated here. Each schedule becomes an item showing its
            // Description, with its Id in Tag.
            foreach (var device in scheduleList)
            {
                var item = new NComboBoxItem(device.Description) { Tag = device.Id };

                this.monitoringScheduleComboBox.Items.Add(item);

                // The item whose id equals the view model's current schedule id is selected on
                // both the widget and the view model. If none matches, nothing is selected.
                if (device.Id == this.viewModel.MonitoringScheduleId)
                {
                    this.monitoringScheduleComboBox.SelectedItem = item;
                    this.viewModel.MonitoringScheduleSelectedItem = item;
                }
            }
        }

        /// <summary>
        /// Relays are queried by the controller id, unlike schedules, which use the connection id.
        /// Items are built and preselected the same way as schedules.
        /// </summary>
        private async Task InitializeActiveRelayComboBoxAsync()
        {
            var devices = await ApplicationContext.Current.RelayService.GetListOwnerAsync(this.viewModel.ControllerId, false, RelayExtraFieldType.None, true, CancellationToken);
            foreach (var device in devices)
            {
                var item = new NComboBoxItem(device.Description) { Tag = device.Id };

                this.activateRelayComboBox.Items.Add(item);

                if (device.Id == this.viewModel.ActivateRelayId)
                {
                    this.activateRelayComboBox.SelectedItem = item;
                    this.viewModel.ActivateRelaySelectedItem = item;
                }
            }
        }
        #endregion
  
        #region Overridden Methods
        /// <summary>
        /// Returns the root panel built by InitializeComponents in the constructor, so it is
        /// non-null for the control's lifetime.
        /// </summary>
        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }
        #endregion

        #region Initialize Components
        /// <summary>
        /// Layout tree: mainPanel runs left to right with the naming control then the
        /// operating-mode panel. The operating-mode panel stacks its heading over a row holding
        /// leftPanel (normal condition, event message) and rightPanel (schedule, relay,
        /// temporary-relay checkbox).
        /// </summary>
        private void InitializeComponents()
        {
            this.mainPanel = new NStackPanel() { Direction = ENHVDirection.LeftToRight, UserClass = "HardwareCrudDeviceTopContainer" };
            this.mainPanel.AddUserClass("Dark");
            
            this.leftPanel = new NStackPanel() { Direction = ENHVDirection.TopToBottom, VerticalSpacing = 10 };

            this.normalConditionPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom };
            this.normalConditionLabel = new CFieldLabel(SR.NormalCondition);
            // The two strings are the switch's two state captions. The switch's Checked value is
            // bound two-way to NormalCondition in SetBindings.
            this.normalConditionSwitch = new CSwitchButton(SR.Closed, SR.Opened);

            this.normalConditionPanel.Add(this.normalConditionLabel);
            this.normalConditionPanel.Add(this.normalConditionSwitch);

            this.eventMessagePanel = new NStackPanel() { Direction = ENHVDirection.TopToBottom };
            this.eventMessageLabel = new CFieldLabel(SR.EventMessage);
            this.eventMessageSwitch = new CSwitchButton(SR.Alarm, SR.Activation);

            this.eventMessagePanel.Add(this.eventMessageLabel);
            this.eventMessagePanel.Add(this.eventMessageSwitch);

            this.leftPanel.Add(this.normalConditionPanel);
            this.leftPanel.Add(this.eventMessagePanel);

            this.rightPanel = new NStackPanel() { Direction = ENHVDirection.TopToBottom, VerticalSpacing = 10 };

            this.monitoringSchedulePanel = new NStackPanel { Direction = ENHVDirection.TopToBottom };
            this.monitoringScheduleLabel = new CFieldLabel(SR.MonitoringSchedule);
            this.monitoringScheduleComboBox = new CComboBox { Hint = SR.ChooseSchedule, UserClass = "HardwareSetupInputComboxSize" };

            this.monitoringSchedulePanel.Add(this.monitoringScheduleLabel);
            this.monitoringSchedulePanel.Add(this.monitoringScheduleComboBox);

            this.activateRelayPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom };
            this.activateRelayLabel = new CFieldLabel(SR.ActivateRelay);
            this.activateRelayComboBox = new CComboBox { Hint = SR.ChooseRelay, UserClass = "HardwareSetupInputComboxSize" };

            this.activateRelayPanel.Add(this.activateRelayLabel);
            this.activateRelayPanel.Add(this.activateRelayComboBox);
            // The checkbox sits directly in rightPanel under the relay panel, not inside it, and
            // is bound to ActivateRelayTempChecked.
            this.activateRelayCheckBox = new CCheckbox(SR.ActivateRelayTemporarily);
            
            this.rightPanel.Add(this.monitoringSchedulePanel);
            this.rightPanel.Add(this.activateRelayPanel);
            this.rightPanel.Add(this.activateRelayCheckBox);

            this.operatingModePanel = new NStackPanel() { Direction = ENHVDirection.TopToBottom };
            this.operatingModeLabel = new CH4Label(SR.OperatingMode);
            this.operatingModeLabel.AddUserClass("Separator");
            // The row gets 30 units between the left and right columns and padding on every side
            // except the bottom.
            this.operatingModeContent = new NStackPanel() { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 30, Padding = new NMargins(15, 15, 15, 0) };

            this.operatingModeContent.Add(this.leftPanel);
            this.operatingModeContent.Add(this.rightPanel);
            
            this.operatingModePanel.Add(this.operatingModeLabel);
            this.operatingModePanel.Add(this.operatingModeContent);
            
            // The naming control is created through CreateControl rather than directly. The
            // wireless icon is then hosted in its primary-language additional content slot, which
            // is why ExternalDoor can toggle the icon without touching the name field.
            this.namingControl = this.CreateControl(() => new NamingControl(ComponentType.Input, ENHVDirection.LeftToRight, SR.InputName, true, MaxLengthType.Auto));
            this.wifiIcon = new NImageBox(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_wifi_inverse_small_png) { UserClass = "WirelessIcon" };
            this.namingControl.PrimaryLanguageAdditionalContent.Content = this.wifiIcon;
            this.mainPanel.Add(this.namingControl);
            this.mainPanel.Add(this.operatingModePanel);
        } 
        #endregion
    }
}
