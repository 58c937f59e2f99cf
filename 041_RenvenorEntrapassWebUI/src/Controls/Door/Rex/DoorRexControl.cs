/*
 * Builds a vertical panel with primary and secondary REX option subcontrols and a relock-on-REX
 * switch, and ties them to a DoorRexViewModel that wraps the door being edited. The constructor
 * only creates the widgets. The first Resume loads the contact and schedule lists asynchronously,
 * fills the combo boxes and preselects the items that match the door model's foreign keys, then
 * creates the value bindings and the visibility bindings. Filling happens before binding, so the
 * two-way SelectedItem bindings start from the preselected items. The switch's change handler sets
 * IsResettableRexEnable, which a one-way binding turns into the Enabled state of both resettable
 * checkboxes.
 */
using System;
using Nevron.Nov.Data;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using System.Runtime.CompilerServices;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Rex
{
    public class DoorRexControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Created per control from the door view model. It holds the loaded DoorContacts and
        /// Schedules lists, the selected combo box items, and the flags that the visibility
        /// bindings read.
        /// </summary>
        private readonly DoorRexViewModel viewModel;

        /// <summary>
        /// Guards the one-time load and binding setup in Resume. It is reset to false only when
        /// that setup throws.
        /// </summary>
        private bool dataLoaded;

        /// <summary>
        /// Root widget returned by GetWidget. Its children are stacked in the order they are added
        /// in InitializeComponents.
        /// </summary>
        private CStackPanel mainLayoutPanel;

        private RexOptionsControl primaryRexOptionsControl;

        private RexOptionsControl secondaryRexOptionsControl;

        private NLabel relockOnRexLabel;

        /// <summary>
        /// Its Checked value is the inverse of DoorModel.OnRex, through a BooleanReverseConverter
        /// in SetBindings. Checked true means OnRex is false.
        /// </summary>
        private CSwitchButton doorSwitchButton;

        private NPairBox relockOnRexPairBox;

        /// <summary>
        /// Wraps the label/switch pair so the whole relock row can be hidden through the
        /// IsRelockOnRexVisible binding.
        /// </summary>
        private NStackPanel relockOnRexPanel;

        #endregion

        #region Constructors

        public DoorRexControl(DoorViewModel doorModel)
        {
            // The view model exists from construction, but its lists stay unloaded until the first
            // Resume.
            this.viewModel = new DoorRexViewModel(doorModel);

            // Runs in the constructor, so every widget field and GetWidget's result are set before
            // any Resume.
            this.InitializeComponents();
        }

        #endregion

        #region Overriden functions

        /// <summary>
        /// Runs on every resume, but lists load and bindings are set only on the first one. The
        /// flag is set before the await, so a second resume during the load cannot start a second
        /// load. A cancelled or failed load clears the flag and IsBusy, so a later resume loads
        /// again.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            try
            {
                // The base call sits inside the try, so an exception from it also resets the load
                // flag and busy state.
                base.Resume(windowResult, data);
                if (!this.dataLoaded)
                {
                    this.dataLoaded = true;
                    this.View.IsBusy = true;

                    await this.viewModel.LoadListAsync(this.CancellationToken);

                    // The combo boxes must be filled before SetBindings. Otherwise the two-way
                    // SelectedItem bindings would attach to empty lists, and the preselected items
                    // would not be in place.
                    this.InitializeComboBoxes();
                    this.SetBindings();
                    // Visibility bindings are created last, so every widget they target already
                    // exists and every combo box is filled.
                    this.SetVisibilityBindings();

                    this.View.IsBusy = false;
                }
            }
            catch (Exception)
            {
                // Resetting the flag makes the next Resume retry the whole load, fill and bind
                // sequence.
                this.dataLoaded = false;
                this.View.IsBusy = false;
            }
        }

        #endregion

        #region Instance functions

        #region Initialization

        /// <summary>
        /// Adds one item per door contact, with the Id stored in Tag. The item whose Id equals the
        /// door's FkRexContact is selected in the combo box and mirrored into the view model. For
        /// example, with contacts of Id 3 and 7 and FkRexContact 7, the second item is selected. If
        /// no Id matches, nothing is selected and the view model value is left as it was. If two
        /// contacts share the matching Id, the last one wins.
        /// </summary>
        private void InitializePrimaryRexContactComboBox()
        {
            foreach (var item in this.viewModel.DoorContacts)
            {
                NComboBoxItem comboboxItem = new(item.Description)
                {
                    Tag = item.Id
                };

                this.primaryRexOptionsControl.RexContactComboBox.Items.Add(comboboxItem);

                if (item.Id == this.viewModel.DoorViewModel.DoorModel.FkRexContact)
                {
                    this.primaryRexOptionsControl.RexContactComboBox.SelectedItem = comboboxItem;
                    this.viewModel.PrimaryDoorContactSelectedItem = comboboxItem;
                }
            }
        }

        /// <summary>
        /// Each schedule produces two distinct item instances: one for the supervision schedule
        /// combo box and one for the bypass message schedule combo box. Each list therefore has its
        /// own items, and a selection in one never refers to an item in the other.
        /// </summary>
        private void InitializePrimaryBypassRexMessageScheduleComboBox()
        {
            foreach (var item in this.viewModel.Schedules)
            {
                NComboBoxItem comboboxItem = new(item.Description)
                {
                    Tag = item.Id
                };

                NComboBoxItem scheduleitem = new(item.Description)
                {
                    Tag = item.Id
                };

                this.primaryRexOptionsControl.RexContactSupervisionScheduleComboBox.Items.Add(comboboxItem);

                // The supervision schedule combo box is matched against FkRexSchedule.
                if (item.Id == this.viewModel.DoorViewModel.DoorModel.FkRexSchedule)
                {
                    this.primaryRexOptionsControl.RexContactSupervisionScheduleComboBox.SelectedItem = comboboxItem;
                    this.viewModel.PrimarySupervisionSelectedItem = comboboxItem;
                }

                this.primaryRexOptionsControl.RexBypassMessageScheduleComboBox.Items.Add(scheduleitem);

                // The bypass message schedule combo box is matched separately, against
                // FkBypassPrimaryRexMessageSchedule, so the two combo boxes can preselect
                // different schedules.
                if (item.Id == this.viewModel.DoorViewModel.DoorModel.FkBypassPrimaryRexMessageSchedule)
                {
                    this.primaryRexOptionsControl.RexBypassMessageScheduleComboBox.SelectedItem = scheduleitem;
                    this.viewModel.PrimaryBypassRexMessageScheduleSelectedItem = scheduleitem;
                }
            }
        }

        /// <summary>
        /// Same scheme as the primary contact combo box, but filled into the secondary subcontrol
        /// and matched against FkSecondaryRexContact.
        /// </summary>
        private void InitializeSecondaryRexContactComboBox()
        {
            foreach (var item in this.viewModel.DoorContacts)
            {
                NComboBoxItem comboboxItem = new(item.Description)
                {
                    Tag = item.Id
                };

                this.secondaryRexOptionsControl.RexContactComboBox.Items.Add(comboboxItem);

                if (item.Id == this.viewModel.DoorViewModel.DoorModel.FkSecondaryRexContact)
                {
                    this.secondaryRexOptionsControl.RexContactComboBox.SelectedItem = comboboxItem;
                    this.viewModel.SecondaryDoorContactSelectedItem = comboboxItem;
                }
            }
        }

        /// <summary>
        /// Mirrors the primary schedule method for the secondary subcontrol. It uses
        /// FkSecondaryRexSchedule for supervision and FkBypassSecondaryRexMessageSchedule for the
        /// bypass message.
        /// </summary>
        private void InitializeSecondaryBypassRexMessageScheduleComboBox()
        {
            foreach (var item in this.viewModel.Schedules)
            {
                NComboBoxItem comboboxItem = new(item.Description)
                {
                    Tag = item.Id
                };

                NComboBoxItem scheduleitem = new(item.Description)
                {
                    Tag = item.Id
                };

                this.secondaryRexOptionsControl.RexContactSupervisionScheduleComboBox.Items.Add(comboboxItem);

                if (item.Id == this.viewModel.DoorViewModel.DoorModel.FkSecondaryRexSchedule)
                {
                    this.secondaryRexOptionsControl.RexContactSupervisionScheduleComboBox.SelectedItem = comboboxItem;
                    this.viewModel.SecondarySupervisionSelectedItem = comboboxItem;
                }

                this.secondaryRexOptionsControl.RexBypassMessageScheduleComboBox.Items.Add(scheduleitem);

                if (item.Id == this.viewModel.DoorViewModel.DoorModel.FkBypassSecondaryRexMessageSchedule)
                {
                    this.secondaryRexOptionsControl.RexBypassMessageScheduleComboBox.SelectedItem = scheduleitem;
                    this.viewModel.SecondaryBypassRexMessageScheduleSelectedItem = scheduleitem;
                }
            }
        }

        /// <summary>
        /// Every combo box gets a pair of bindings: a two-way SelectedItem binding to a view model
        /// property, and a one-way Restricted binding driven by the matching foreign key through
        /// ItemIdToRestrictedConverter. The checkboxes bind two-way straight to DoorModel fields.
        /// The final binding links the relock switch to OnRex in reverse. Calling this more than
        /// once would create duplicate bindings, which the load flag in Resume prevents.
        /// </summary>
        private void SetBindings()
        {
            // Bindings for PrimaryRexOptions
            // RexContactComboBox
            _ = this.Binding(this.viewModel, m => m.PrimaryDoorContactSelectedItem)
                .On(this.primaryRexOptionsControl.RexContactComboBox, t => t.SelectedItem)
                .TwoWay();

            // Restricted follows the stored foreign key. The binding is one way, so the combo box
            // never writes back to FkRexContact through it.
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorModel.FkRexContact)
                .On(this.primaryRexOptionsControl.RexContactComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter(), false)
                .OneWay();

            // RexContactSupervisionScheduleComboBox
            _ = this.Binding(this.viewModel, m => m.PrimarySupervisionSelectedItem)
                .On(this.primaryRexOptionsControl.RexContactSupervisionScheduleComboBox, t => t.SelectedItem)
                .TwoWay();

            // Same one-way Restricted binding, keyed on the primary supervision schedule foreign
            // key.
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorModel.FkRexSchedule)
                .On(this.primaryRexOptionsControl.RexContactSupervisionScheduleComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter(), false)
                .OneWay();

            // RexBypassMessageScheduleComboBox
            _ = this.Binding(this.viewModel, m => m.PrimaryBypassRexMessageScheduleSelectedItem)
                .On(this.primaryRexOptionsControl.RexBypassMessageScheduleComboBox, t => t.SelectedItem)
                .TwoWay();

            // Same one-way Restricted binding, keyed on the primary bypass message schedule
            // foreign key.
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorModel.FkBypassPrimaryRexMessageSchedule)
                .On(this.primaryRexOptionsControl.RexBypassMessageScheduleComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter(), false)
                .OneWay();

            // UnlockOnRexCheckbox
            _ = this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.UnlockOnRex)
                .On(this.primaryRexOptionsControl.UnlockOnRexCheckbox, t => t.Checked)
                .TwoWay();

            // RexRestartPrimaryCheckbox
            _ = this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.RexRestartPrimary)
                .On(this.primaryRexOptionsControl.ResettableRexFunctionCheckbox, t => t.Checked)
                .TwoWay();

            // Bindings for SecondaryRexOptions
            // RexContactComboBox
            _ = this.Binding(this.viewModel, m => m.SecondaryDoorContactSelectedItem)
                .On(this.secondaryRexOptionsControl.RexContactComboBox, t => t.SelectedItem)
                .TwoWay();

            // Secondary counterpart of the contact Restricted binding, keyed on
            // FkSecondaryRexContact.
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorModel.FkSecondaryRexContact)
                .On(this.secondaryRexOptionsControl.RexContactComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter(), false)
                .OneWay();

            // RexContactSupervisionScheduleComboBox
            _ = this.Binding(this.viewModel, m => m.SecondarySupervisionSelectedItem)
                .On(this.secondaryRexOptionsControl.RexContactSupervisionScheduleComboBox, t => t.SelectedItem)
                .TwoWay();

            // Secondary counterpart keyed on FkSecondaryRexSchedule.
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorModel.FkSecondaryRexSchedule)
                .On(this.secondaryRexOptionsControl.RexContactSupervisionScheduleComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter(), false)
                .OneWay();

            // RexBypassMessageScheduleComboBox
            _ = this.Binding(this.viewModel, m => m.SecondaryBypassRexMessageScheduleSelectedItem)
                .On(this.secondaryRexOptionsControl.RexBypassMessageScheduleComboBox, t => t.SelectedItem)
                .TwoWay();

            // Secondary counterpart keyed on FkBypassSecondaryRexMessageSchedule.
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorModel.FkBypassSecondaryRexMessageSchedule)
                .On(this.secondaryRexOptionsControl.RexBypassMessageScheduleComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter(), false)
                .OneWay();

            // UnlockOnRexCheckbox
            _ = this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.SecondaryUnlockOnRex)
                .On(this.secondaryRexOptionsControl.UnlockOnRexCheckbox, t => t.Checked)
                .TwoWay();

            // RexRestartSecondaryCheckbox
            _ = this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.RexRestartSecondary)
                .On(this.secondaryRexOptionsControl.ResettableRexFunctionCheckbox, t => t.Checked)
                .TwoWay();

            // OnRexCheckbox
            _ = this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.OnRex)
                .On(this.doorSwitchButton, t => t.Checked)
                .Converter(new BooleanReverseConverter(), false)
                .TwoWay();
        }

        /// <summary>
        /// All of these bindings are one way from the view model to the widgets.
        /// IsResettableRexEnable drives Enabled on both resettable checkboxes.
        /// HasPrimaryDoorRexControl and HasSecondaryDoorRexControl hide or show each whole
        /// subcontrol. The field visibility view model hides individual panels. The secondary side
        /// binds more panels than the primary side. The relock panel's converter is constructed
        /// with two false arguments, unlike the others, which use the default constructor.
        /// </summary>
        private void SetVisibilityBindings()
        {
            // Bindings for PrimaryRexOptions
            // ResettableRexFunctionCheckbox
            _ = this.Binding(this.viewModel, m => m.IsResettableRexEnable)
                .On(this.primaryRexOptionsControl.ResettableRexFunctionCheckbox, t => t.Enabled)
                .OneWay();

            // RexBypassMessageSchedulePanel
            _ = this.Binding(this.viewModel, m => m.ShowPrimaryRexMessageSchedule)
                .On(this.primaryRexOptionsControl.RexBypassMessageSchedulePanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false) /* if the control is visible, the element must be visible */
                .OneWay();

            // ResettableRexFunctionPanel
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.RexFieldVisibilityViewModel.IsPrimaryResettableRexFunctionVisible)
                .On(this.primaryRexOptionsControl.ResettableRexFunctionPanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false) /* if the control is visible, the element must be visible */
                .OneWay();

            // RexOptionsControl
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.HasPrimaryDoorRexControl)
                .On(this.primaryRexOptionsControl.GetWidget(), t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false) /* if the control is visible, the element must be visible */
                .OneWay();

            // Bindings for SecondaryRexOptions
            // ResettableRexFunctionCheckbox
            _ = this.Binding(this.viewModel, m => m.IsResettableRexEnable)
                .On(this.secondaryRexOptionsControl.ResettableRexFunctionCheckbox, t => t.Enabled)
                .OneWay();
            // RexContactComboBox
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.RexFieldVisibilityViewModel.IsSecondaryRexContactVisible)
                .On(this.secondaryRexOptionsControl.RexContactComboBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false) /* if the control is visible, the element must be visible */
                .OneWay();

            // RexContactSupervisionSchedulePanel
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.RexFieldVisibilityViewModel.IsSecondaryRexSupervisionScheduleVisible)
                .On(this.secondaryRexOptionsControl.RexContactSupervisionSchedulePanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false) /* if the control is visible, the element must be visible */
                .OneWay();

            // RexBypassMessageSchedulePanel
            _ = this.Binding(this.viewModel, m => m.ShowSecondaryRexMessageSchedule)
                .On(this.secondaryRexOptionsControl.RexBypassMessageSchedulePanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false) /* if the control is visible, the element must be visible */
                .OneWay();

            // UnlockOnRexPanel
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.RexFieldVisibilityViewModel.IsSecondaryUnlockOnRexVisible)
                .On(this.secondaryRexOptionsControl.UnlockOnRexPanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false) /* if the control is visible, the element must be visible */
                .OneWay();

            // ResettableRexFunctionPanel
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.RexFieldVisibilityViewModel.IsSecondaryResettableRexFunctionVisible)
                .On(this.secondaryRexOptionsControl.ResettableRexFunctionPanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false) /* if the control is visible, the element must be visible */
                .OneWay();

            // RexOptionsControl
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.HasSecondaryDoorRexControl)
                .On(this.secondaryRexOptionsControl.GetWidget(), t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false) /* if the control is visible, the element must be visible */
                .OneWay();

            // RelockOnRexPanel
            _ = this.Binding(this.viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.RexFieldVisibilityViewModel.IsRelockOnRexVisible)
                .On(this.relockOnRexPanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(false, false), false) /* if the control is visible, the element must be visible */
                .OneWay();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Returns the root panel built in InitializeComponents. Because the constructor calls that
        /// method, the result is set for the lifetime of the control.
        /// </summary>
        public override NWidget GetWidget()
        {
            return this.mainLayoutPanel;
        }

        /// <summary>
        /// Inverts the switch state into the view model. For example, Checked true gives
        /// IsResettableRexEnable false, and the visibility binding then disables both resettable
        /// checkboxes. Checked false enables them again.
        /// </summary>
        private void DoorSwitchButton_SelectedValueChanged(NValueChangeEventArgs arg)
        {
            this.viewModel.IsResettableRexEnable = !this.doorSwitchButton.Checked;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Spacing 25 with Equal fill mode gives the three stacked children equal shares of the
        /// panel's height, 25 units apart.
        /// </summary>
        private void InitializeComponents()
        {
            this.mainLayoutPanel = new CStackPanel
            {
                VerticalSpacing = 25,
                FillMode = ENStackFillMode.Equal
            };

            // The primary and secondary subcontrols differ only in the RexType they are
            // constructed with. Which one each binding targets decides which DoorModel fields it
            // edits.
            this.primaryRexOptionsControl = this.CreateControl(() => new RexOptionsControl(RexType.Primary));
            this.secondaryRexOptionsControl = this.CreateControl(() => new RexOptionsControl(RexType.Secondary));

            // Add the RelockOnRex control
            this.relockOnRexLabel = new NLabel(SR.RelockOnRex);

            // The two resource strings are the switch's two labelled states, for opening and
            // closing.
            this.doorSwitchButton = new CSwitchButton(SR.OnDoorOpening, SR.OnDoorClosing)
            {
                UserClass = "SwitchButton"
            };

            // The handler is attached before any binding exists, so later changes to Checked,
            // whether from the user or from the OnRex binding, reach
            // DoorSwitchButton_SelectedValueChanged.
            this.doorSwitchButton.SelectedValueChanged += this.DoorSwitchButton_SelectedValueChanged;

            // Places the label before the switch, 5 units apart, inside one pair box. The whole
            // row can then be shown or hidden as a unit through its panel.
            this.relockOnRexPairBox = new NPairBox(this.relockOnRexLabel, this.doorSwitchButton)
            {
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2,
                Spacing = 5
            };

            this.relockOnRexPanel = new NStackPanel
            {
                UserClass = "RelockOnRexPanel"
            };

            this.relockOnRexPanel.Add(this.relockOnRexPairBox);

            // The order of these three Add calls fixes the top-to-bottom layout: primary options,
            // then secondary options, then the relock row.
            this.mainLayoutPanel.Add(this.primaryRexOptionsControl);
            this.mainLayoutPanel.Add(this.secondaryRexOptionsControl);
            this.mainLayoutPanel.Add(this.relockOnRexPanel);
        }

        /// <summary>
        /// Reads DoorContacts and Schedules from the view model, so it must run only after
        /// LoadListAsync has completed. It is called once per successful load, because each call
        /// appends items rather than replacing them.
        /// </summary>
        private void InitializeComboBoxes()
        {
            this.InitializePrimaryRexContactComboBox();
            this.InitializePrimaryBypassRexMessageScheduleComboBox();
            this.InitializeSecondaryRexContactComboBox();
            this.InitializeSecondaryBypassRexMessageScheduleComboBox();
        }
        #endregion

        #endregion
    }
}
