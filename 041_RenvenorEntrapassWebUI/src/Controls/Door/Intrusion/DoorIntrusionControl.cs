/*
 * Builds and runs the intrusion panel of a door's settings. It shows five labeled combo boxes: the
 * arming-request keypad key, the arming input, the schedule, the arming access level and the
 * disarming access level. All the data and every selection live in a DoorIntrusionViewModel made
 * from the door's DoorViewModel; the widgets are created in the constructor but stay empty until
 * the first Resume. That first Resume awaits the view model's SetAsync, then fills each combo box
 * from the view model's lists and binds each combo box's SelectedIndex two-way to the matching
 * index property. The view model writes each choice into the door model.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Threading;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Intrusion
{
    public class DoorIntrusionControl : ControlBase
    {        
        /// <summary>
        /// Owns the option lists and the selected indices; its setters write the chosen ids or key
        /// codes into the shared door model.
        /// </summary>
        private readonly DoorIntrusionViewModel viewModel;

        /// <summary>
        /// Makes sure the load in Resume runs once per control; it is cleared again only when
        /// loading fails.
        /// </summary>
        private bool dataLoaded;

        private CStackPanel mainLayoutPanel;
        private CStackPanel leftPanel;
        private CStackPanel rightPanel;
        private CStackPanel armingRequestKeypadKeyPanel;
        private NLabel armingRequestKeypadKeyLabel;
        private CComboBox armingRequestKeypadKeyComboBox;
        private CStackPanel armingRequestInputPanel;
        private NLabel armingRequestInputLabel;
        private CComboBox armingRequestInputComboBox;
        private CStackPanel armingRequestSchedulePanel;
        private NLabel armingRequestScheduleLabel;
        private CComboBox armingRequestScheduleComboBox;
        private CStackPanel armingRequestLevelPanel;
        private NLabel armingRequestLevelLabel;
        private CComboBox armingRequestLevelComboBox;
        private CStackPanel disarmingRequestLevelPanel;
        private NLabel disarmingRequestLevelLabel;
        private CComboBox disarmingRequestLevelComboBox;

        /// <summary>
        /// Only the view model and the empty widget tree are built here; no data is fetched until
        /// Resume.
        /// </summary>
        public DoorIntrusionControl(DoorViewModel model)
        {
            viewModel = new DoorIntrusionViewModel(model);

            InitializeComponents();
        }

        /// <summary>
        /// Resume is async void, so callers cannot await it, and exceptions from the code after the
        /// try block are not returned to them.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (!dataLoaded)
            {
                // The flag is set before the first await so that another Resume arriving while
                // data is still loading does not start a second load.
                dataLoaded = true;

                View.IsBusy = true;
                try
                {
                    await viewModel.SetAsync(CancellationToken);
                }
                catch
                {
                    // On failure the flag is cleared so that the next Resume tries again, and the
                    // method returns before any combo box is filled or bound.
                    dataLoaded = false;
                    View.IsBusy = false;
                    return;
                }
                // Items go in before the bindings are made, so every index the view model already
                // holds refers to an item that exists in its combo box.
                InitializeComboBoxes();
                SetBindings();
                View.IsBusy = false;
            }
        }

        /// <summary>
        /// The keypad key binding is the only one of the five without
        /// CComboBoxIndexOffsetConverter; the other four pass through it in both directions.
        /// </summary>
        private void SetBindings()
        {
            this.Binding(viewModel, m => m.SelectedKeypadKeyIndex).On(armingRequestKeypadKeyComboBox, t => t.SelectedIndex).TwoWay();
            this.Binding(viewModel, m => m.SelectedInputIndex).On(armingRequestInputComboBox, t => t.SelectedIndex).Converter(new Converters.CComboBoxIndexOffsetConverter()).TwoWay();
            this.Binding(viewModel, m => m.SelectedScheduleIndex).On(armingRequestScheduleComboBox, t => t.SelectedIndex).Converter(new Converters.CComboBoxIndexOffsetConverter()).TwoWay();
            this.Binding(viewModel, m => m.SelectedArmingRequestAccessLevelIndex).On(armingRequestLevelComboBox, t => t.SelectedIndex).Converter(new Converters.CComboBoxIndexOffsetConverter()).TwoWay();
            this.Binding(viewModel, m => m.SelectedDisarmingRequestAccessLevelIndex).On(disarmingRequestLevelComboBox, t => t.SelectedIndex).Converter(new Converters.CComboBoxIndexOffsetConverter()).TwoWay();
        }

        /// <summary>
        /// The same panel is returned before and after loading, because InitializeComponents
        /// already built it in the constructor.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        /// <summary>
        /// Each field is a stack panel holding its label over its combo box, and the five field
        /// panels are stacked in mainLayoutPanel in this order.
        /// </summary>
        private void InitializeComponents()
        {
            armingRequestKeypadKeyLabel = new CFieldLabel(SR.ArmingRequestKeypadKey);

            armingRequestKeypadKeyComboBox = new CComboBox() { UserClass = "HarwareSetupMaxCharacterComboBox" };

            armingRequestInputLabel = new CFieldLabel(SR.ArmingRequestInput);

            armingRequestInputComboBox = new CComboBox() { Hint = SR.ChooseInput, UserClass = "HarwareSetupMaxCharacterComboBox" };

            armingRequestScheduleLabel = new CFieldLabel(SR.ArmingRequestSchedule);

            armingRequestScheduleComboBox = new CComboBox() { Hint = SR.ChooseSchedule, UserClass = "HarwareSetupMaxCharacterComboBox" };

            armingRequestLevelLabel = new CFieldLabel(SR.ArmingAccessLevel);

            armingRequestLevelComboBox = new CComboBox() { Hint = SR.ChooseLevel, UserClass = "HarwareSetupMaxCharacterComboBox" };

            disarmingRequestLevelLabel = new CFieldLabel(SR.DisarmingAccessLevel);

            disarmingRequestLevelComboBox = new CComboBox() { Hint = SR.ChooseLevel, UserClass = "HarwareSetupMaxCharacterComboBox" };
            
            // The five field panels are placed 15 units apart and aligned to the left.
            mainLayoutPanel = new CStackPanel
            {
                VerticalSpacing = 15,
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };

            armingRequestKeypadKeyPanel = new CStackPanel();
            armingRequestInputPanel = new CStackPanel();
            armingRequestSchedulePanel = new CStackPanel();
            armingRequestLevelPanel = new CStackPanel();
            disarmingRequestLevelPanel = new CStackPanel();

            armingRequestKeypadKeyPanel.Add(armingRequestKeypadKeyLabel);
            armingRequestKeypadKeyPanel.Add(armingRequestKeypadKeyComboBox);

            armingRequestInputPanel.Add(armingRequestInputLabel);
            armingRequestInputPanel.Add(armingRequestInputComboBox);

            armingRequestSchedulePanel.Add(armingRequestScheduleLabel);
            armingRequestSchedulePanel.Add(armingRequestScheduleComboBox);

            armingRequestLevelPanel.Add(armingRequestLevelLabel);
            armingRequestLevelPanel.Add(armingRequestLevelComboBox);

            disarmingRequestLevelPanel.Add(disarmingRequestLevelLabel);
            disarmingRequestLevelPanel.Add(disarmingRequestLevelComboBox);

            mainLayoutPanel.Add(armingRequestKeypadKeyPanel);
            mainLayoutPanel.Add(armingRequestInputPanel);
            mainLayoutPanel.Add(armingRequestSchedulePanel);
            mainLayoutPanel.Add(armingRequestLevelPanel);
            mainLayoutPanel.Add(disarmingRequestLevelPanel);
        }

        /// <summary>
        /// Items are added in the exact order of the view model's lists, so item n of each combo
        /// box is entry n of the list that the index setters read.
        /// </summary>
        private void InitializeComboBoxes()
        {            
            // The keypad items show the dictionary keys, including the blank " " entry that
            // SetAsync adds at the end, so that entry is the last item.
            foreach (var key in viewModel.KeypadKeys)
            {
                NComboBoxItem comboBoxItem = new NComboBoxItem(key.Key);
                armingRequestKeypadKeyComboBox.Items.Add(comboBoxItem);
            }

            foreach (var input in viewModel.Inputs)
            {
                NComboBoxItem comboBoxItem = new NComboBoxItem(input.Description);
                armingRequestInputComboBox.Items.Add(comboBoxItem);
            }

            foreach (var schedule in viewModel.Schedules)
            {
                NComboBoxItem comboBoxItem = new NComboBoxItem(schedule.Description);
                armingRequestScheduleComboBox.Items.Add(comboBoxItem);
            }

            foreach (var accessLevel in viewModel.ArmingAccessLevels)
            {
                NComboBoxItem comboBoxItem = new NComboBoxItem(accessLevel.Description);
                armingRequestLevelComboBox.Items.Add(comboBoxItem);
            }

            foreach (var accessLevel in viewModel.DisarmingAccessLevels)
            {
                NComboBoxItem comboBoxItem = new NComboBoxItem(accessLevel.Description);
                disarmingRequestLevelComboBox.Items.Add(comboBoxItem);
            }

        }
    }
}
