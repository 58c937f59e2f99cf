/*
 * Builds the widgets of one OSDP I/O smart reader row: an address combo box, an eight-character
 * serial number box and a door combo box, each beside an error label, plus a remove button. The
 * constructor lets the view model initialize its door, serial and address values before the
 * widgets and two-way bindings are created. GetWidget returns null; the owner places the exposed
 * panels and button into its own table row. The remove click is only forwarded through
 * Row_Removed, so the owner decides what removal does.
 */
using System;

using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPioSmartReaders.OSDPioSmartReaderRow;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPioSmartReaders
{
    public class OSDPioSRdrRowCntrl : ControlBase
    {
        private readonly OSDPioSRdrRowViewModel viewModel;
        private bool dataLoaded;

        private NColor primaryFill;
        private CComboBox addressComboBox;
        private CErrorMessageLabel addressErrorLabel;
        private NStackPanel addressPanel;
        private CTextBox serialNumberTextBox;
        private CErrorMessageLabel serialNumberErrorLabel;
        private NStackPanel serialNumberPanel;
        private CComboBox doorComboBox;
        private CErrorMessageLabel doorErrorLabel;
        private NStackPanel doorPanel;
        private CLabelImageButton removeButton;

        /// <summary>
        /// Raised with the click's own event arguments, whose target node lets a handler find the
        /// row in its table.
        /// </summary>
        public event EventHandler<NEventArgs> Row_Removed;

        public OSDPioSRdrRowCntrl(OSDPioSRdrRowViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.viewModel.InitializeDoorIndex();
            this.viewModel.InitializeReaderSerialNumber();
            this.viewModel.InitializeAddressIndex();
            this.InitializeComponents();
            this.SetBindings();
        }

        /// <summary>
        /// Stored only in the view model, so a value set here is the one the view model reads.
        /// </summary>
        public int OwnerId
        {
            get => this.viewModel.OwnerId;
            set => this.viewModel.OwnerId = value;
        }

        public NWidget AddressPanel => this.addressPanel;

        public NWidget SerialNumberPanel => this.serialNumberPanel;

        public NWidget DoorPanel => this.doorPanel;
        public NWidget RemoveButton => this.removeButton;

        /// <summary>
        /// The address and door combo boxes bind SelectedIndex through
        /// CComboBoxIndexOffsetConverter, so the view model's index and the box's index are
        /// converted, not copied directly. Each field reports validation messages to its own error
        /// label.
        /// </summary>
        private void SetBindings()
        {
            this.Binding<OSDPioSRdrRowViewModel, int>(this.viewModel, m => m.SelectedAddressIndex).On(this.addressComboBox, t => t.SelectedIndex)
                .Converter(new Converters.CComboBoxIndexOffsetConverter()).ErrorMessage(this.addressErrorLabel).TwoWay();

            this.Binding<OSDPioSRdrRowViewModel, string>(this.viewModel, m => m.OSDPioSmartReaderSerialNumber)
                .On(this.serialNumberTextBox, t => t.Text)
                .ErrorMessage(this.serialNumberErrorLabel).TwoWay();

            this.Binding<OSDPioSRdrRowViewModel, int>(this.viewModel, m => m.SelectedDoorIndex).On(this.doorComboBox, t => t.SelectedIndex)
                .Converter(new Converters.CComboBoxIndexOffsetConverter()).ErrorMessage(this.doorErrorLabel).TwoWay();

            this.removeButton.Click += this.RemoveButton_Click;
        }

        private void RemoveButton_Click(NEventArgs arg)
        {
            this.Row_Removed?.Invoke(this, arg);
        }

        public override NWidget GetWidget()
        {
            return null;
        }

        private void InitializeComponents()
        {
            this.InitializeAddressSection();
            this.InitializeSerialSection();
            this.InitializeDoorSection();
            this.InitializeRemoveSection();
        }

        /// <summary>
        /// A Delete action button with the Dark user class; its Click handler is wired in
        /// SetBindings.
        /// </summary>
        private void InitializeRemoveSection()
        {
            this.removeButton = CImageButton.CreateButton<CLabelImageButton>(ButtonActionType.Delete);
            this.removeButton.AddUserClass("Dark");
        }

        private void InitializeAddressSection()
        {
            this.addressComboBox = new CComboBox()
            {
                Hint = "--Select--"
            };
            this.InitializeAddressComboBox();
            this.addressErrorLabel = new CErrorMessageLabel
            {
                TextAlignment = ENContentAlignment.TopCenter
            };
            // Each panel carries the view model in Tag, so code that reaches a panel can get back
            // to its row data.
            this.addressPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                Tag = this.viewModel
            };

            this.addressPanel.Add(this.addressComboBox);
            this.addressPanel.Add(this.addressErrorLabel);
        }

        private void InitializeAddressComboBox()
        {
            // Fills 127 entries, addresses 0 through 126, each with its number as both display
            // text and Tag.
            for (var i = 0; i < 127; i++)
            {
                var item = new NComboBoxItem(i.ToString())
                {
                    Tag = i.ToString()
                };
                this.addressComboBox.Items.Add(item);
            }
        }

        private void InitializeDoorSection()
        {
            this.doorComboBox = new CComboBox
            {
                Hint = Resources.SR.ChooseADoor
            };
            this.InitializeDoorComboBox();
            this.doorErrorLabel = new CErrorMessageLabel
            {
                TextAlignment = ENContentAlignment.TopCenter
            };
            this.doorPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                Tag = this.viewModel
            };
            this.doorPanel.Add(this.doorComboBox);
            this.doorPanel.Add(this.doorErrorLabel);
        }

        private void InitializeDoorComboBox()
        {
            // Items follow the order of viewModel.Doors, showing each door's Description and
            // keeping the door itself in Tag, so a selected index maps back to that sequence.
            this.viewModel.Doors.ForEach(d =>
            {
                var item = new NComboBoxItem(d.Description)
                {
                    Tag = d
                };
                this.doorComboBox.Items.Add(item);
            });
        }

        private void InitializeSerialSection()
        {
            // Required, limited to 8 characters, and held at a fixed width of 115 by equal
            // MinWidth and MaxWidth.
            this.serialNumberTextBox = new CTextBox
            {
                Required = true,
                Hint = "00000000",
                TextAlign = ENTextHorzAlign.Center,
                MaxLength = 8,
                MinWidth = 115,
                MaxWidth = 115,
                HorizontalPlacement = ENHorizontalPlacement.Left
            };
            this.primaryFill = this.serialNumberTextBox.RequiredBackgroundFill.GetPrimaryColor();
            this.serialNumberErrorLabel = new CErrorMessageLabel();
            this.serialNumberPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                Tag = this.viewModel
            };

            this.serialNumberPanel.Add(this.serialNumberTextBox);
            this.serialNumberPanel.Add(this.serialNumberErrorLabel);
        }
    }
}
