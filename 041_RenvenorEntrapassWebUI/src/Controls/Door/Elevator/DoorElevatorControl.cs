/*
 * Builds the door's elevator tab: two rows, each with a schedule combo and a floor group combo.
 * The constructor only lays out the empty widgets. The first Resume loads the lists through
 * DoorElevatorViewModel.SetAsync, fills the combos, and then binds each combo's selected index
 * two-way to the view model. The bindings come after the items because a bound index must point at
 * items that already exist. If the load fails, the flag is reset so a later Resume tries again.
 */
using System;
using System.Threading;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Elevator
{
    /// <summary>
    /// Door elevator tab: two rows, each an unlock schedule and the floor group it unlocks.
    /// </summary>
    public class DoorElevatorControl : ControlBase
    {
        /// <summary>
        /// Built from the door's view model passed to the constructor.
        /// </summary>
        private readonly DoorElevatorViewModel viewModel;

        /// <summary>
        /// Set before the await, so a Resume that arrives while the load is still running does not
        /// start a second load.
        /// </summary>
        private bool dataLoaded;

        private NStackPanel mainLayoutPanel;
        private CComboBox schedule1ComboBox;
        private CComboBox schedule2ComboBox;
        private CComboBox floorGroup1ComboBox;
        private CComboBox floorGroup2ComboBox;

        public DoorElevatorControl(DoorViewModel doorViewModel)
        {
            viewModel = new DoorElevatorViewModel(doorViewModel);

            InitializeComponents();
        }

        /// <summary>
        /// Loads the lists and binds them on the first resume only, so the combo items are not added twice.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            // The base Resume runs on every call. Only the loading below is limited to the first
            // successful time.
            base.Resume(windowResult, data);

            if (!dataLoaded)
            {
                dataLoaded = true;

                // The busy state is cleared on both the failure and the success path.
                View.IsBusy = true;
                try
                {
                    // Every exception, cancellation included, goes to the catch below.
                    await viewModel.SetAsync(CancellationToken);
                }
                catch (Exception)
                {
                    // The load did not complete, so a later Resume may try again.
                    dataLoaded = false;
                    View.IsBusy = false;
                    return;
                }
                // Filling must come before SetBindings, so the first pushed index lands on an
                // existing item.
                InitializeComboBoxes();
                SetBindings();
                View.IsBusy = false;
            }
        }

        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        private void SetBindings()
        {
            // Each index passes through CComboBoxIndexOffsetConverter in both directions.
            this.Binding(viewModel, m => m.SelectedElevatorSchedule1Index).On(schedule1ComboBox, t => t.SelectedIndex).Converter(new Converters.CComboBoxIndexOffsetConverter()).TwoWay();
            this.Binding(viewModel, m => m.SelectedElevatorSchedule2Index).On(schedule2ComboBox, t => t.SelectedIndex).Converter(new Converters.CComboBoxIndexOffsetConverter()).TwoWay();
            this.Binding(viewModel, m => m.SelectedFloorGroup1Index).On(floorGroup1ComboBox, t => t.SelectedIndex).Converter(new Converters.CComboBoxIndexOffsetConverter()).TwoWay();
            this.Binding(viewModel, m => m.SelectedFloorGroup2Index).On(floorGroup2ComboBox, t => t.SelectedIndex).Converter(new Converters.CComboBoxIndexOffsetConverter()).TwoWay();
        }

        private void InitializeComponents()
        {
            mainLayoutPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.None,
                FitMode = ENStackFitMode.None,
            };

            schedule1ComboBox = new CComboBox() { Hint = SR.ChooseSchedule, UserClass = "InformationComboBox" };
            floorGroup1ComboBox = new CComboBox() { Hint = SR.SelectFloorGroupEllipsis, UserClass = "InformationComboBox" };
            schedule2ComboBox = new CComboBox() { Hint = SR.ChooseSchedule, UserClass = "InformationComboBox" };
            floorGroup2ComboBox = new CComboBox() { Hint = SR.SelectFloorGroupEllipsis, UserClass = "InformationComboBox" };

            mainLayoutPanel.Add(CreateRow(schedule1ComboBox, floorGroup1ComboBox));
            mainLayoutPanel.Add(CreateRow(schedule2ComboBox, floorGroup2ComboBox));
        }

        /// <summary>
        /// Each row runs left to right: label, schedule combo, label, floor group combo.
        /// </summary>
        private static NStackPanel CreateRow(CComboBox scheduleComboBox, CComboBox floorGroupComboBox)
        {
            var row = new NStackPanel() { Direction = ENHVDirection.LeftToRight };
            row.Add(new NLabel(SR.UnlockSchedule));
            row.Add(scheduleComboBox);
            row.Add(new NLabel(SR.FloorGroup));
            row.Add(floorGroupComboBox);
            return row;
        }

        /// <summary>
        /// Items in the order of the view model's lists, so a combo index maps straight to them.
        /// </summary>
        private void InitializeComboBoxes()
        {
            // Both rows get the same items in the same order, so an index means the same schedule
            // or floor group in either row.
            foreach (ScheduleFieldModel schedule in viewModel.Schedules)
            {
                schedule1ComboBox.Items.Add(new NComboBoxItem(schedule.Description));
                schedule2ComboBox.Items.Add(new NComboBoxItem(schedule.Description));
            }

            foreach (FloorGroupFieldModel floorGroup in viewModel.FloorGroups)
            {
                floorGroup1ComboBox.Items.Add(new NComboBoxItem(floorGroup.Description));
                floorGroup2ComboBox.Items.Add(new NComboBoxItem(floorGroup.Description));
            }
        }
    }
}
