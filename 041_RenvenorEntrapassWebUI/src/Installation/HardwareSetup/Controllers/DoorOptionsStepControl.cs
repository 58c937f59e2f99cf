/*
 * Builds the door options step of a controller wizard: a vertical layout of rows, each holding up
 * to two door configuration controls, with an optional checkbox under a row that merges its two
 * doors into one combined control. The constructor builds template panels, and
 * InitializeDoorControls deep-clones them to lay out one control per onboard door, registering
 * every door control and merged control in the shared view model lists. Each checkbox's Tag points
 * at its row panel so the change handlers can find the doors to merge or split, and one-way
 * bindings keep each door's field visibility in step with view model settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Converters.Controllers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    public class DoorOptionsStepControl : ControlBase
    {
        /// <summary>
        /// Root vertical panel returned by GetWidget; door rows and merge checkbox panels are
        /// appended to it in order.
        /// </summary>
        private NStackPanel mainLayout;
        /// <summary>
        /// Template row that is never shown itself; each row of doors is a deep clone of it.
        /// </summary>
        private NStackPanel controlsRowLayout;
        /// <summary>
        /// Template holding the merge checkbox as its first child, cloned once for each row that
        /// may merge.
        /// </summary>
        private NStackPanel mergeDoorPanel;
        private ControllerWizardViewModel viewModel;
        /// <summary>
        /// Cloned merge checkboxes, each tagged with its row panel, searched by
        /// DoorConfigControl_EnablingChanged.
        /// </summary>
        private List<CCheckbox> mergeDoorsChecks;
        /// <summary>
        /// Checkbox inside the mergeDoorPanel template; the clones are shown, not this instance.
        /// </summary>
        private CCheckbox mergeDoorCheckBox;
        /// <summary>
        /// Reader type names compared with ReaderTypeValue to suppress merging, and passed to the
        /// visibility converters.
        /// </summary>
        private string[] specificReaderTypes;

        public DoorOptionsStepControl(ControllerWizardViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.specificReaderTypes = new[] { "ioSmart PELRERIA SSF Format", "IoProx PELRERIA XSF Format", "IoProx UK 31 bits Wiegand" };
            // The templates must exist before InitializeDoorControls clones them.
            this.InitializeComponents();
        }

        /// <summary>
        /// Rebuilds the whole step from the current controller type. Calling it again clears the
        /// layout and replaces the view model's door and merged door lists, so earlier controls and
        /// merges are dropped. With OnboardDoorMax 4, door 3 flushes row one (doors 1 and 2), and
        /// doors 3 and 4 form the row added after the loop; with 3, the last row holds one door and
        /// gets no checkbox.
        /// </summary>
        public void InitializeDoorControls()
        {
            // Reset together with the layout so the enabling handler never finds checkboxes from a
            // previous build.
            this.mergeDoorsChecks = new List<CCheckbox>();
            this.mainLayout.RemoveAllChildren();

            this.viewModel.DoorControls = new List<DoorConfigurationControl>();
            this.viewModel.DoorMergedControls = new List<DoorConfigurationMergedControl>();

            var controllerProperties = ApplicationContext.Current.ControllersProperties.GetControllerProperties(this.viewModel.ControllerType);
            
            var dublicatedControlsRowLayout = (NStackPanel)this.controlsRowLayout.DeepClone();

            for (int i = 0; i < controllerProperties.OnboardDoorMax; i++)
            {
                if (dublicatedControlsRowLayout.GetChildrenCount() >= 2)
                {
                    this.mainLayout.Add(dublicatedControlsRowLayout);

                    this.CreateMergeDoorsCheckbox(dublicatedControlsRowLayout);

                    dublicatedControlsRowLayout = (NStackPanel)this.controlsRowLayout.DeepClone();
                }

                string additionalDoorName = string.Empty;
                // Numbers are added only when the controller can have more than one door, giving
                // names such as SR.Door followed by " #2"; single-door models keep the plain name.
                if (controllerProperties.DoorMax > 1)
                {
                    additionalDoorName = string.Format(" #{0}", (i + 1));
                }
                
                var doorName = SR.Door + additionalDoorName;
                // Assigned inside the factory lambda; the lines below depend on it being set once
                // CreateControl returns.
                DoorConfigurationControl doorConfigControl = null;
                this.CreateControl(() =>
                {
                    // The fourth argument is true for odd indices, which are the second door of
                    // each row.
                    doorConfigControl = new DoorConfigurationControl(doorName, this.viewModel.SelectedReaderProtocolIndex, this.viewModel.ControllerType, (i % 2) == 1, false)
                    {
                        EnableDisableButtonVisible = controllerProperties.DoorMax > 1,
                        DoorNumber = i + 1
                    };

                    return doorConfigControl;
                });


                // SnIBP doors start with the REX contact off and the exit reader on.
                if (this.viewModel.ControllerType == KTTypes.SnIBP)
                {
                    doorConfigControl.ViewModel.IsRexContactEnabled = false;
                    doorConfigControl.ViewModel.IsExitReaderEnabled = true;
                }

                // The selected index is one ahead of the ReaderProtocol list position, so with
                // IoProx at position 2 this matches a selected index of 3. Under IoProx, HID
                // models turn the exit reader off and SnIBP keeps it on.
                if (this.viewModel.SelectedReaderProtocolIndex - 1 == this.viewModel.ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.IoProx))
                {
                    if (this.viewModel.ControllerType == KTTypes.HID || this.viewModel.ControllerType == KTTypes.HIDLite)
                        doorConfigControl.ViewModel.IsExitReaderEnabled = false;
                    else if (this.viewModel.ControllerType == KTTypes.SnIBP)
                        doorConfigControl.ViewModel.IsExitReaderEnabled = true;
                }

                // Lets toggling a door enable or disable its row's merge checkbox.
                doorConfigControl.EnablingChanged += this.DoorConfigControl_EnablingChanged;
                ((NTextBox)doorConfigControl.NamingField.PrimaryLanguage).Text = this.viewModel.PrimaryName + " " + doorName;
                // The merge handler maps row widgets back to these registered controls.
                this.viewModel.DoorControls.Add(doorConfigControl);

                this.SetDoorConfigBindings(doorConfigControl);

                dublicatedControlsRowLayout.Add(doorConfigControl);
            }

            // The last row is added after the loop because the flush above only fires when a
            // further door needs placing; it only gets a merge checkbox when it holds two doors.
            this.mainLayout.Add(dublicatedControlsRowLayout);
            if (dublicatedControlsRowLayout.GetChildrenCount() >= 2)
                this.CreateMergeDoorsCheckbox(dublicatedControlsRowLayout);
        }

        private void CreateMergeDoorsCheckbox(NStackPanel doorControlsPanel)
        {
            // HID and SnIBPMergedReader get a checkbox unless the selected reader type is in
            // specificReaderTypes; CoreReader and IBP get one in every case; any other controller
            // type gets none.
            switch (this.viewModel.ControllerType)
            {
                case KTTypes.HID:
                case KTTypes.SnIBPMergedReader:
                    if (this.specificReaderTypes.Contains(this.viewModel.ReaderTypeValue))
                        return;
                    break;
                case KTTypes.CoreReader:
                case KTTypes.IBP:
                    break;
                default:
                    return;
            }

            NStackPanel mergeDoorLayout = (NStackPanel)this.mergeDoorPanel.DeepClone();
            // Index 0 is the checkbox placed in the template by InitializeComponents; this local
            // hides the field of the same name.
            var mergeDoorCheckBox = (CCheckbox)mergeDoorLayout.GetChildren()[0];
            this.mergeDoorsChecks.Add(mergeDoorCheckBox);
            // The Tag links the checkbox to its row so the handlers can find the doors to merge.
            mergeDoorCheckBox.Tag = doorControlsPanel;
            mergeDoorCheckBox.CheckedChanged += this.CheckMergeCheckbox_CheckedChanged;

            // Added after the row it belongs to, so it appears beneath those doors.
            this.mainLayout.Add(mergeDoorLayout);
        }

        /// <summary>
        /// Checking replaces the row's two door widgets with one merged control; unchecking removes
        /// the merged control and puts the two original doors back.
        /// </summary>
        private void CheckMergeCheckbox_CheckedChanged(NValueChangeEventArgs arg)
        {
            CCheckbox mergeDoorCheck = (CCheckbox)arg.CurrentTargetNode;
            var doorControlsPanel = (NStackPanel)mergeDoorCheck.Tag;
            if (mergeDoorCheck.Checked)
            {
                // Row children are widgets, so the door controls are found by matching GetWidget
                // against the registered DoorControls.
                var door1 = this.viewModel.DoorControls.Where(d => d.GetWidget() == doorControlsPanel.GetChildren()[0]).FirstOrDefault();
                var door2 = this.viewModel.DoorControls.Where(d => d.GetWidget() == doorControlsPanel.GetChildren()[1]).FirstOrDefault();

                DoorConfigurationMergedControl doorMergedControl = null;
                this.CreateControl(() =>
                {
                    doorMergedControl = new DoorConfigurationMergedControl(door1, door2);
                    return doorMergedControl;
                });

                // Kept in the view model so the unmerge branch can find and remove it.
                this.viewModel.DoorMergedControls.Add(doorMergedControl);

                doorControlsPanel.RemoveAllChildren();
                doorControlsPanel.Add(doorMergedControl);
            }
            else
            {
                // While merged, the row's only child is the merged control's widget.
                var mergedDoorControl = doorControlsPanel.GetChildren()[0];
                this.viewModel.DoorMergedControls.Remove(this.viewModel.DoorMergedControls.Where(m => m.GetWidget() == mergedDoorControl).FirstOrDefault());

                // The merged widget's Tag holds the two original door controls, first and second.
                var door1 = this.viewModel.DoorControls.Where(d => d == ((DoorConfigurationControl[])mergedDoorControl.Tag)[0]).FirstOrDefault();
                var door2 = this.viewModel.DoorControls.Where(d => d == ((DoorConfigurationControl[])mergedDoorControl.Tag)[1]).FirstOrDefault();

                // Before the doors return, door 1's REX box is checked again, door 2's fail mode
                // switch is cleared, and both names are reset to the wizard name plus the door
                // title.
                door1.REXField.Checked = true;
                ((CSwitchButton)door2.FailModelSwitchButtonField.GetChildren()[1]).Checked = false;
                door1.ViewModel.PrimaryName = this.viewModel.PrimaryName + " " + door1.DoorTitle;
                door2.ViewModel.PrimaryName = this.viewModel.PrimaryName + " " + door2.DoorTitle;

                doorControlsPanel.RemoveAllChildren();
                mergedDoorControl = null;
                doorControlsPanel.Add(door1);
                doorControlsPanel.Add(door2);
            }
        }

        /// <summary>
        /// All bindings flow one way from the view model. Converter arguments such as
        /// ControllerType and SelectedReaderProtocolIndex keep the values they had when this method
        /// ran.
        /// </summary>
        private void SetDoorConfigBindings(DoorConfigurationControl doorConfigControl)
        {
            this.Binding(this.viewModel, vm => vm.ReaderTypeValue)
                .On(doorConfigControl.EnableExitReaderField, s => s.Visibility)
                .Converter(new ReaderTypeAndControllerTypeToVisibilityConverter(this.viewModel.ControllerType, this.specificReaderTypes), false)
                .OneWay(true);

            this.Binding(this.viewModel, vm => vm.UseRS485)
                .On(doorConfigControl.IoSmartSerialField, s => s.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false)
                .OneWay(true);

            this.Binding(this.viewModel, vm => vm.ControllerType)
                .On(doorConfigControl.FailModelSwitchButtonField, s => s.Visibility)
                .Converter(new ControllerTypeToFailModeVisibility(), false)
                .OneWay(true);

            // A second binding drives the same exit reader visibility, this time also using the
            // reader protocol selection.
            this.Binding(this.viewModel, vm => vm.ReaderTypeValue)
                .On(doorConfigControl.EnableExitReaderField, s => s.Visibility)
                .Converter(new ReaderCommunicationTypeVisibilityConverter(this.viewModel.ControllerType, this.specificReaderTypes, this.viewModel.SelectedReaderProtocolIndex, this.viewModel.ReaderProtocol), false)
                .OneWay(true);

            // RS485 controls the visibility of both the serial field and the address field.
            this.Binding(this.viewModel, vm => vm.UseRS485)
                .On(doorConfigControl.AddressField, s => s.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false)
                .OneWay(true);
        }

        /// <summary>
        /// Disables the row's merge checkbox while the door that raised the event is disabled, and
        /// enables it again when that door is enabled. Only the sender is counted, so the other
        /// door in the row does not affect the result.
        /// </summary>
        private void DoorConfigControl_EnablingChanged(object sender, EventArgs e)
        {
            var doorConfig = (DoorConfigurationControl)sender;
            // The door widget's parent is its row panel, which is what each merge checkbox stores
            // in its Tag.
            var rowMergeCheck = this.mergeDoorsChecks.Where(c => c.Tag == doorConfig.GetWidget().ParentNode).FirstOrDefault();
            // Without a merge checkbox for the door's row there is nothing to enable or disable.
            if (rowMergeCheck != null)
            {
                if (this.viewModel.DoorControls.Where(d => d.GetWidget() == doorConfig.GetWidget()).Count(d => !d.IsEnable) > 0)
                {
                    rowMergeCheck.Enabled = false;
                }
                else
                {
                    rowMergeCheck.Enabled = true;
                }
            }
        }

        public override NWidget GetWidget()
        {
            return this.mainLayout;
        }

        /// <summary>
        /// Builds the root panel and the row and merge templates; the templates are only ever
        /// deep-cloned.
        /// </summary>
        private void InitializeComponents()
        {
            this.mainLayout = new NStackPanel()
            {
                UserClass = "ControllerWizardMainContainer",
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                BackgroundFill = new NColorFill(ThemeColors.LightestGrey)
            };

            // Uniform Max sizing gives both doors in a row the size of the larger one.
            this.controlsRowLayout = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Fit,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max,
                Padding = new NMargins(15, 0)
            };

            this.mergeDoorPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Fit,
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.Last,
                Margins = new NMargins(0, 0, 0, 0)
            };

            // Unchecked by default, so every cloned checkbox starts with the doors unmerged.
            this.mergeDoorCheckBox = new CCheckbox(SR.BothReadersOnTheSameDoor)
            {
                Checked = false,
                HorizontalPlacement = ENHorizontalPlacement.Center
            };

            this.mergeDoorPanel.Add(this.mergeDoorCheckBox);
        }
    }
}
