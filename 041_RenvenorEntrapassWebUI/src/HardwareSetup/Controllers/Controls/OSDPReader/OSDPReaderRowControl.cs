/*
 * Builds one editable OSDP reader row: an address combo box, a serial number text box and a door
 * combo box, each shown beside its own error label in a left-to-right stack panel, plus a remove
 * button. The constructor has the view model set its door index, serial number and address index,
 * then creates the widgets, then binds them two-way to the view model so that choices and typed
 * text flow back and validation messages appear in the labels. GetWidget returns null, and the
 * row's parts are exposed one by one through the panel and button properties. Clicking remove
 * raises Row_Removed for whoever holds the row.
 */
using System;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.OSDPReader
{
    /// <summary>
    /// A row consisting of an address combobox, a serial number text box and a door combobox.
    /// </summary>
    public class OSDPReaderRowControl : ControlBase
    {
        /// <summary>
        /// Source for every binding, and also stored as the Tag of each of the three panels.
        /// </summary>
        private readonly Installation.HardwareSetup.Controllers.Controls.OSDPReader.OSDPReaderRowViewModel viewModel;

        private bool dataLoaded;

        private NColor primaryFill;

        #region Address

        private CComboBox addressComboBox;

        private CErrorMessageLabel addressErrorLabel;


        private NStackPanel addressPanel;

        #endregion

        #region SerialNumber

        private CTextBox serialNumberTextBox;

        private CErrorMessageLabel serialNumberErrorLabel;
        private NStackPanel serialNumberPanel;

        #endregion

        #region Door

        private CComboBox doorComboBox;

        private CErrorMessageLabel doorErrorLabel;

        private NStackPanel doorPanel;

        #endregion

        #region RemoveButton

        private CLabelImageButton removeButton;
        #endregion


        public OSDPReaderRowControl(Installation.HardwareSetup.Controllers.Controls.OSDPReader.OSDPReaderRowViewModel viewModel)
        {
            this.viewModel = viewModel;
            // These view model initializers run before any widget is created or bound.
            this.viewModel.InitializeDoorIndex();
            this.viewModel.InitializeReaderSerialNumber();
            this.viewModel.InitializeAddressIndex();
            // Widgets must exist before SetBindings, because every binding and the click handler
            // refer to these fields.
            InitializeComponents();
            SetBindings();
        }

        /// <summary>
        /// Raised with this row as sender and the remove button's click arguments.
        /// </summary>
        public event EventHandler<NEventArgs> Row_Removed;

        /// <summary>
        /// Kept only on the view model, so the row holds no copy of it.
        /// </summary>
        public int OwnerId
        {
            get => viewModel.OwnerId;
            set => viewModel.OwnerId = value;
        }

        public NWidget AddressPanel => addressPanel;

        public NWidget SerialNumberPanel => serialNumberPanel;


        public NWidget DoorPanel => doorPanel;

        public NWidget RemoveButton => removeButton;

        /// <summary>
        /// Both combo boxes pass through CComboBoxIndexOffsetConverter between the view model index
        /// and SelectedIndex, while the serial number text is bound directly. Each binding sends
        /// its error message to the label next to its widget.
        /// </summary>
        private void SetBindings()
        {
            // Address
            this.Binding(viewModel, m => m.SelectedAddressIndex)
                .On(addressComboBox, t => t.SelectedIndex)
                .Converter(new CComboBoxIndexOffsetConverter())
                .ErrorMessage(addressErrorLabel)
                .TwoWay();

            // SerialNumber
            this.Binding(viewModel, m => m.OSDPReaderSerialNumber)
                .On(serialNumberTextBox, t => t.Text)
                .ErrorMessage(serialNumberErrorLabel)
                .TwoWay();

            // Door
            this.Binding(viewModel, m => m.SelectedDoorIndex)
                .On(doorComboBox, t => t.SelectedIndex)
                .Converter(new CComboBoxIndexOffsetConverter())
                .ErrorMessage(doorErrorLabel)
                .TwoWay();

            // Row remove
            removeButton.Click += RemoveButton_Click;
        }

        private void RemoveButton_Click(NEventArgs arg)
        {
            Row_Removed?.Invoke(this, arg);
        }

        /// <summary>
        /// The row has no single root widget, so callers place AddressPanel, SerialNumberPanel,
        /// DoorPanel and RemoveButton themselves.
        /// </summary>
        public override NWidget GetWidget()
        {
            return null;
        }

        private void InitializeComponents()
        {
            // Address section
            InitializeAddressSection();

            // Serial Number
            InitializeSerialSection();

            // Door section
            InitializeDoorSection();

            // Remove a line item
            InitializeRemoveSection();
        }

        private void InitializeRemoveSection()
        {
            // Delete-type button with empty label text, styled through the "Dark" user class.
            removeButton = CImageButton.CreateButton<CLabelImageButton>(ButtonActionType.Delete, "");
            removeButton.AddUserClass("Dark");
        }

        #region Address

        private void InitializeAddressSection()
        {
            addressComboBox = new CComboBox { Hint = "--Select--" };
            InitializeAddressComboBox();
            addressErrorLabel = new CErrorMessageLabel { TextAlignment = ENContentAlignment.MiddleLeft };

            // Tagging the panel with the view model lets code that holds only the panel reach this
            // row's data.
            addressPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, Tag = viewModel };
            addressPanel.Add(addressComboBox);
            addressPanel.Add(addressErrorLabel);
        }
        private void InitializeAddressComboBox()
        {   
            // Adds 127 items, so an item's position equals its address; for example, position 5
            // shows "5" and has Tag "5".
            for (var i = 0; i < 127; i++) //Valid Addresses 0 - 126
            {
                addressComboBox.Items.Add(new NComboBoxItem(i.ToString()) { Tag = i.ToString() });
            }
        }
        #endregion

        #region Door

        private void InitializeDoorSection()
        {
            doorComboBox = new CComboBox { Hint = SR.ChooseADoor };
            InitializeDoorComboBox();
            doorErrorLabel = new CErrorMessageLabel { TextAlignment = ENContentAlignment.MiddleLeft };

            doorPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, Tag = viewModel };
            doorPanel.Add(doorComboBox);
            doorPanel.Add(doorErrorLabel);
        }

        private void InitializeDoorComboBox()
        {
            // Items follow the order of viewModel.Doors, so a combo position matches a position in
            // that list. Each item shows the door's Description and carries the door object as its
            // Tag.
            viewModel.Doors.ForEach(d => doorComboBox.Items.Add(new NComboBoxItem(d.Description) { Tag = d }));
        }

        #endregion

        #region Serial Number
        private void InitializeSerialSection()
        {
            // Required field limited to 10 characters at a fixed width of 115, with a ten-digit
            // hint.
            serialNumberTextBox = new CTextBox
                { Required = true, HorizontalPlacement = ENHorizontalPlacement.Left, Hint = "0000000000", TextAlign = ENTextHorzAlign.Center, MaxLength = 10, MinWidth = 115, MaxWidth= 115 };
            // Keeps the main colour of the text box's required-field background.
            primaryFill = serialNumberTextBox.RequiredBackgroundFill.GetPrimaryColor();
            serialNumberErrorLabel = new CErrorMessageLabel();
            serialNumberPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, Tag = viewModel };
            serialNumberPanel.Add(serialNumberTextBox);
            serialNumberPanel.Add(serialNumberErrorLabel);
        }

        #endregion
    }
}
