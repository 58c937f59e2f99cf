/*
 * Builds the multi-swipe settings panel for a door: a schedule combo box above two swipe-parameter
 * subcontrols, one for double swipe and one for triple swipe. The constructor wraps the given door
 * view model and builds the empty widget tree. Resume loads the view-model data once, fills the
 * combo boxes from it and only then binds the controls. That order means the bound selected
 * indexes are applied to lists that already hold their items. If loading fails, the control stays
 * unbound and the next Resume tries again.
 */
using System;
using System.Linq.Expressions;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.Configuration;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Resources;
using SR = Renvenor.Entrapass.Web.UI.Resources.SR;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe
{
    public class DoorMultiSwipeControl : ControlBase
    {
        /// <summary>
        /// Created from the door view model passed to the constructor, and read through its
        /// DoorViewModel property. It supplies the schedule, swipe-action and relay lists and the
        /// selected indexes that the combo boxes bind to.
        /// </summary>
        private readonly DoorMultiSwipeViewModel viewModel;

        /// <summary>
        /// Marks whether the one-time load has started and succeeded, so later Resume calls skip
        /// loading, filling and binding.
        /// </summary>
        private bool dataLoaded;

        private CStackPanel mainLayoutPanel;
        private NLabel scheduleLabel;
        private CComboBox scheduleComboBox;
        private CStackPanel schedulePanel;
        private CStackPanel swipeActionsPanel;
        private DoorSwipeParametersControl doubleDoorSwipeParametersControl;
        private DoorSwipeParametersControl tripleDoorSwipeParametersControl;

        public DoorMultiSwipeControl(DoorViewModel model)
        {
            this.viewModel = new DoorMultiSwipeViewModel(model);

            InitializeComponents();
        }

        public DoorSwipeParametersControl DoubleDoorSwipeParametersControl => this.doubleDoorSwipeParametersControl;

        public DoorSwipeParametersControl TripleDoorSwipeParametersControl => this.tripleDoorSwipeParametersControl;

        public CComboBox ScheduleComboBox => scheduleComboBox;

        /// <summary>
        /// Because this is async void, failures from SetAsync are caught here; otherwise they could
        /// not reach the caller.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (!this.dataLoaded)
            {
                // Set before the await so that a second Resume arriving while the load is still
                // pending does not start a second load.
                this.dataLoaded = true;
                View.IsBusy = true;

                try
                {
                    await this.viewModel.SetAsync(CancellationToken);
                }
                catch (Exception)
                {
                    // The load did not complete, so a later Resume may try again.
                    this.dataLoaded = false;
                    View.IsBusy = false;
                    return;
                }

                // Items must be added before SetBindings runs, because the bindings push the view
                // model's indexes into these combo boxes.
                this.InitializeComboBoxes();
                SetBindings();

                View.IsBusy = false;
            }
        }

        private void SetBindings()
        {
            
            // The schedule and relay indexes pass through CComboBoxIndexOffsetConverter, whereas
            // the swipe-action indexes bound further down have no converter.
            this.Binding(this.viewModel, m=>m.SelectedScheduleIndex).On(this.scheduleComboBox, t=>t.SelectedIndex).Converter(new CComboBoxIndexOffsetConverter()).TwoWay();

            // One-way only: the schedule key on the door model decides the combo box's Restricted
            // state, and the user never writes it back.
            this.Binding(this.viewModel, m=>m.DoorViewModel.DoorModel.FkDoubleTripleSwipeSchedule).On(this.scheduleComboBox, t=>t.Restricted).Converter(new ItemIdToRestrictedConverter()).OneWay();
            this.Binding(this.viewModel, m=>m.DoubleSwipeActionSelectedIndex).On(doubleDoorSwipeParametersControl.SwipeActionComboBox, t=>t.SelectedIndex).TwoWay();
            // The TimeSpan delay is shown as hh:mm:ss, so 90 seconds appears as "00:01:30". A
            // conversion error is attached to the delay label, and its text goes to the
            // error-message label.
            this.Binding(this.viewModel.DoorViewModel.DoorModel, m=>m.DoubleSwipeActionTempoDelay).On(doubleDoorSwipeParametersControl.DelayMaskTextBox, t=>t.Text).Converter(new TimeSpanToStringConverter("hh\\:mm\\:ss")).ErrorAssociation(doubleDoorSwipeParametersControl.DelayLabel).ErrorMessage(doubleDoorSwipeParametersControl.DelayTimeErrorMessageLabel).TwoWay();
            this.Binding(this.viewModel, m=>m.SelectedDoubleSwipeActionRelayIndex).On(doubleDoorSwipeParametersControl.SwipeActionRelayComboBox, t=>t.SelectedIndex).Converter(new CComboBoxIndexOffsetConverter()).TwoWay();
            this.Binding(this.viewModel, m=>m.DoorViewModel.DoorModel.FkDoubleSwipeActionRelay).On(doubleDoorSwipeParametersControl.SwipeActionRelayComboBox, t=>t.Restricted).Converter(new ItemIdToRestrictedConverter()).OneWay();
            this.Binding(this.viewModel, m=>m.TripleSwipeActionSelectedIndex).On(tripleDoorSwipeParametersControl.SwipeActionComboBox, t=>t.SelectedIndex).TwoWay();
            this.Binding(this.viewModel.DoorViewModel.DoorModel, m=>m.TripleSwipeActionTempoDelay).On(tripleDoorSwipeParametersControl.DelayMaskTextBox, t => t.Text).Converter(new TimeSpanToStringConverter("hh\\:mm\\:ss")).ErrorAssociation(tripleDoorSwipeParametersControl.DelayLabel).ErrorMessage(tripleDoorSwipeParametersControl.DelayTimeErrorMessageLabel).TwoWay();
            
            // The relock checkboxes bind straight to the door model's flags, with no view-model
            // index in between.
            this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.DoubleSwipeRelockOnAccess).On(doubleDoorSwipeParametersControl.RelockOnAccessOnSwipeCheckbox, t => t.Checked).TwoWay();
            this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.TripleSwipeRelockOnAccess).On(tripleDoorSwipeParametersControl.RelockOnAccessOnSwipeCheckbox, t => t.Checked).TwoWay();

            this.Binding(this.viewModel, m=>m.SelectedTripleSwipeActionRelayIndex).On(tripleDoorSwipeParametersControl.SwipeActionRelayComboBox, t=>t.SelectedIndex).Converter(new CComboBoxIndexOffsetConverter()).TwoWay();
            this.Binding(this.viewModel, m=>m.DoorViewModel.DoorModel.FkTripleSwipeActionRelay).On(tripleDoorSwipeParametersControl.SwipeActionRelayComboBox, t=>t.Restricted).Converter(new ItemIdToRestrictedConverter()).OneWay();
        }

        /// <summary>
        /// Runs only while multi-swipe is enabled. Only the double relay box's hint is tested, and
        /// when it equals SR.Restricted both relay boxes get the ChooseRelay hint.
        /// </summary>
        public void ResetSwipeHints()
        {
	        if (this.viewModel.DoorViewModel.IsMultiSwipeEnabled)
            {
                if (this.doubleDoorSwipeParametersControl.SwipeActionRelayComboBox.Hint.Equals(SR.Restricted))
                {
	                this.doubleDoorSwipeParametersControl.SwipeActionRelayComboBox.Hint = SR.ChooseRelay;
	                this.tripleDoorSwipeParametersControl.SwipeActionRelayComboBox.Hint = SR.ChooseRelay;
                }
            }
        }

        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        private void InitializeComponents()
        {
            // Only widgets are built here; the combo boxes stay empty until Resume has loaded the
            // data.
            this.mainLayoutPanel = new CStackPanel { VerticalSpacing = 27 };

            schedulePanel = new CStackPanel() { HorizontalPlacement = ENHorizontalPlacement.Left };
            scheduleLabel = new CFieldLabel(SR.Schedule);
            this.scheduleComboBox = new CComboBox { Hint = SR.ChooseSchedule, UserClass = "HarwareSetupMaxCharacterComboBox" };
            schedulePanel.Add(scheduleLabel);
            schedulePanel.Add(scheduleComboBox);

            swipeActionsPanel = new CStackPanel { Direction = ENHVDirection.TopToBottom, HorizontalSpacing = 70 };

            // The subcontrols are created through ControlBase.CreateControl from a factory, each
            // with its own SwipeType.
            doubleDoorSwipeParametersControl = CreateControl(() => new DoorSwipeParametersControl(SwipeType.Double));
            tripleDoorSwipeParametersControl = CreateControl(() => new DoorSwipeParametersControl(SwipeType.Triple));

            swipeActionsPanel.Add(doubleDoorSwipeParametersControl);
            swipeActionsPanel.Add(tripleDoorSwipeParametersControl);

            mainLayoutPanel.Add(schedulePanel);

            mainLayoutPanel.Add(swipeActionsPanel);
        }

        /// <summary>
        /// Items are added in the view model's list order, so an item's position lines up with the
        /// list entry it shows. A null list leaves that box empty.
        /// </summary>
        private void InitializeComboBoxes()
        {
            if (viewModel.Schedules != null)
            {
                foreach (var schedule in viewModel.Schedules)
                {
                    var comboBoxItem = new NComboBoxItem(schedule.Description);
                    scheduleComboBox.Items.Add((comboBoxItem));
                }
            }

            // Each action entry is added by its Value. Both boxes are filled from separate lists,
            // so the double and triple options can differ.
            viewModel.DoubleSwipeActions?.ForEach(sa => doubleDoorSwipeParametersControl.SwipeActionComboBox.Items.Add((new NComboBoxItem(sa.Value))));
            viewModel.TripleSwipeActions?.ForEach(sa => tripleDoorSwipeParametersControl.SwipeActionComboBox.Items.Add((new NComboBoxItem(sa.Value))));


            if (viewModel.Relays != null)
            {
                foreach (var relay in this.viewModel.Relays)
                {
                    var comboBoxItem = new NComboBoxItem(relay.Description);
                   
                    // Every relay goes into both relay boxes, in the same order, so a given index
                    // means the same relay in each.
                    doubleDoorSwipeParametersControl.SwipeActionRelayComboBox.Items.Add(comboBoxItem);
                    // The triple box gets a deep clone rather than the same item object, so the
                    // two combo boxes never share one item instance.
                    tripleDoorSwipeParametersControl.SwipeActionRelayComboBox.Items.Add(comboBoxItem.DeepClone() as NComboBoxItem);
                }
            }
        }
    }
}
