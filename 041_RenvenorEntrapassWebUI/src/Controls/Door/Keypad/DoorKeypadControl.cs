/*
 * Shows how a door's reader works with its keypad as three radio buttons, plus a combo box for the
 * card-and-PIN schedule, all backed by a DoorKeypadViewModel made from the door's DoorViewModel.
 * The widgets are built in the constructor. On the first Resume, SetAsync runs, the schedule
 * descriptions are added to the combo box, and the bindings are made. The radio group's index
 * becomes the door's ReaderKeypad value. The schedule combo box is enabled only for the third
 * option, and the "reader or keypad" button is enabled only while the door is an entry door.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Keypad
{
    public class DoorKeypadControl : ControlBase
    {        
        private readonly DoorKeypadViewModel viewModel;

        /// <summary>
        /// Keeps the data load and the bindings in Resume to a single run for this control.
        /// </summary>
        private bool dataLoaded;

        private NStackPanel mainLayoutPanel;
        private NRadioButtonGroup keypadTypeRadioGroup;
        private NStackPanel radioGroupStackPanel;
        private NRadioButton readerOnlyRadioButton;
        private NRadioButton readerOrKeypadRadioButton;
        private NRadioButton readerAndKeypadRadioButton;
        private CComboBox scheduleComboBox;
        private NLabel cardPinLabel;
        private NStackPanel cardPinPanel;

        public DoorKeypadControl(DoorViewModel model)
        {
            viewModel = new DoorKeypadViewModel(model);

            InitializeComponents();
        }

        /// <summary>
        /// The flag is set before the await so that a Resume that overlaps the load does not start
        /// a second one. The combo box is filled before binding so that the bound index refers to
        /// an existing item.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (!dataLoaded)
            {
                dataLoaded = true;

                View.IsBusy = true;
                await viewModel.SetAsync(CancellationToken);
                InitializeComboBoxes();
                SetBindings();
                View.IsBusy = false;
            }
        }

        /// <summary>
        /// The schedule combo box gets three bindings: its selected index (two-way, through
        /// CComboBoxIndexOffsetConverter), its Enabled state from IsScheduleEnabled, and its
        /// Restricted state from FkKeyPadSchedule.
        /// </summary>
        private void SetBindings()
        {
            this.Binding(viewModel, m => m.KeypadTypeSelectedIndex).On(keypadTypeRadioGroup, t => t.SelectedIndex).TwoWay();
            this.Binding(viewModel, m => m.SelectedScheduleIndex).On(scheduleComboBox, t => t.SelectedIndex).Converter(new Converters.CComboBoxIndexOffsetConverter()).TwoWay();
            this.Binding(viewModel, m => m.IsScheduleEnabled).On(scheduleComboBox, t => t.Enabled).OneWay();
            // This binds to the door model's FkKeyPadSchedule, so the Restricted state follows
            // whatever id the schedule setter writes there, including -1 and 0.
            this.Binding(viewModel.DoorViewModel, m => m.DoorModel.FkKeyPadSchedule).On(scheduleComboBox, t => t.Restricted).Converter(new Converters.ItemIdToRestrictedConverter()).OneWay();
            this.Binding(viewModel.DoorViewModel, m => m.IsEntryDoor).On(readerOrKeypadRadioButton, t => t.Enabled).OneWay();
        }

        /// <summary>
        /// A NewValue of -1 means no radio button is selected. That value is dropped so that
        /// ReaderKeypad is never set to -1 from the radio group.
        /// </summary>
        private void KeypadTypeRadioGroup_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            if((int)arg.NewValue != -1)
                viewModel.KeypadTypeSelectedIndex = (int)arg.NewValue;
        }

        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        private void InitializeComponents()
        {
            mainLayoutPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.None,
                FitMode = ENStackFitMode.None,
                UserClass = "KeypadPanel"
            };

            scheduleComboBox = new CComboBox() { Hint = SR.ChooseSchedule, UserClass = "InformationComboBox" };

            radioGroupStackPanel = new NStackPanel()
            {
                FillMode = ENStackFillMode.None,
                FitMode = ENStackFitMode.None,
                UserClass = "KeypadRadioButtonGroupPanel"
            };

            cardPinLabel = new NLabel(SR.CardAndPinSchedule);
            cardPinPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "KeypadCardPinPanel"
            };
            cardPinPanel.Add(cardPinLabel);
            cardPinPanel.Add(scheduleComboBox);

            keypadTypeRadioGroup = new NRadioButtonGroup()
            {
                HorizontalPlacement = ENHorizontalPlacement.Left
            }; 
            // The handler is attached here, in the constructor path, so it runs for every
            // selection change, both before and after the bindings exist.
            keypadTypeRadioGroup.SelectedIndexChanged += KeypadTypeRadioGroup_SelectedIndexChanged;

            // The order in which the buttons are added fixes their indices: 0 reader only, 1
            // reader or keypad, 2 reader and keypad. Index 2 is the value that enables the
            // schedule combo box.
            readerOnlyRadioButton = new NRadioButton(SR.ReaderOnly);

            readerOrKeypadRadioButton = new NRadioButton(SR.ReaderOrKeypad);

            readerAndKeypadRadioButton = new NRadioButton(SR.ReaderAndKeypad);

            keypadTypeRadioGroup.Content = radioGroupStackPanel;

            radioGroupStackPanel.Add(readerOnlyRadioButton);

            radioGroupStackPanel.Add(readerOrKeypadRadioButton);

            radioGroupStackPanel.Add(readerAndKeypadRadioButton);

            mainLayoutPanel.Add(keypadTypeRadioGroup);

            mainLayoutPanel.Add(cardPinPanel);
        }

        /// <summary>
        /// The items follow the sorted order of viewModel.Schedules, so combo item n is the
        /// schedule that SelectedScheduleIndex n refers to.
        /// </summary>
        private void InitializeComboBoxes()
        {
            foreach (ScheduleFieldModel schedule in viewModel.Schedules)
            {
                NComboBoxItem comboBoxItem = new NComboBoxItem(schedule.Description);
                scheduleComboBox.Items.Add(comboBoxItem);
            }
        }
    }
}
