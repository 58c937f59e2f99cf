/*
 * Builds one editable row for a wireless lock door entry. Each widget is exposed through its own
 * property so that a containing table can place it in its own column, and GetWidget returns null.
 * The constructor first pads LicenseDoorFormatValue to the three-digit mask, and only then stores
 * the view model, builds the widgets and sets the bindings. The door number is shown one-way,
 * while the descriptions, contact, REX and lock id are edited two-way. The remove button only
 * raises Row_Removed and leaves deletion to the subscriber.
 */
using System;
using System.Linq.Expressions;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.WirelessLock
{
    public class WirelessLockRowControl : ControlBase
    {
        private readonly WirelessLockRowViewModel viewModel;
        private bool dataLoaded;
        private NLabel deviceNumberLabel;
        private CTextBox primaryDescriptionTextbox;
        private CTextBox secondaryDescriptionTextbox;
        private CCheckbox contactCheckBox;
        private CCheckbox rexCheckBox;
        private CTextBox wirelessLockIdTextBox;
        private CErrorMessageLabel wirelessLockIdErrorLabel;
        private NStackPanel wirelessLockIdPanel;
        private CLabelImageButton removeButton;
        /// <summary>
        /// The same string serves as the number format, the text box hint and the fallback value.
        /// </summary>
        private string wirelessLockIdMask = "000";

        public event EventHandler<NEventArgs> Row_Removed;

        public WirelessLockRowControl(WirelessLockRowViewModel viewModel)
        {
            // A numeric value is padded to three digits: "7" becomes "007" and "42" becomes "042".
            // A value that does not parse, such as empty text or letters, becomes "000". A longer
            // number such as "1234" stays four digits long.
            if (int.TryParse(viewModel.LicenseDoorItemModel.LicenseDoorFormatValue, out var wirelessLockId))
            {
                viewModel.LicenseDoorItemModel.LicenseDoorFormatValue = wirelessLockId.ToString(wirelessLockIdMask);
            }
            else
            {
                viewModel.LicenseDoorItemModel.LicenseDoorFormatValue = wirelessLockIdMask;
            }

            // Padding happens before the bindings are set, so the text box shows the padded value
            // from the start.
            this.viewModel = viewModel;
            InitializeComponents();
            SetBindings();
        }

        public int OwnerId
        {
            get => viewModel.OwnerId;
            set => viewModel.OwnerId = value;
        }

        public NWidget DeviceNumberPanel
        {
            get => deviceNumberLabel;
        }

        public NWidget PrimaryDescriptionPanel
        {
            get => primaryDescriptionTextbox;
        }

        public NWidget SecondaryDescriptionPanel
        {
            get => secondaryDescriptionTextbox;
        }

        public NWidget ContactPanel
        {
            get => contactCheckBox;
        }

        public NWidget RexPanel
        {
            get => rexCheckBox;
        }

        public NWidget WirelessLockIdPanel
        {
            get => wirelessLockIdPanel;
        }

        public NWidget RemovePanel
        {
            get => removeButton;
        }

        private void SetBindings()
        {
            // The door number is displayed but cannot be edited from this row.
            this.Binding(viewModel.LicenseDoorItemModel, (LicenseDoorItemModel m) => m.LicenseDoorNumber)
                .On(deviceNumberLabel, t => t.Text)
                .OneWay();

            this.Binding(viewModel.LicenseDoorItemModel, (LicenseDoorItemModel m) => m.LicenseDoorPrimaryDescription)
                .On(primaryDescriptionTextbox, t => t.Text)
                .TwoWay();

            this.Binding(viewModel.LicenseDoorItemModel, (LicenseDoorItemModel m) => m.LicenseDoorSecondaryDescription)
                .On(secondaryDescriptionTextbox, t => t.Text)
                .TwoWay();

            this.Binding(viewModel, (WirelessLockRowViewModel m) => m.IsContact)
                .On(contactCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, (WirelessLockRowViewModel m) => m.IsRex)
                .On(rexCheckBox, t => t.Checked)
                .TwoWay();

            // ErrorMessage sends validation messages for the lock id to the label beside the text
            // box.
            this.Binding(viewModel.LicenseDoorItemModel, (LicenseDoorItemModel m) => m.LicenseDoorFormatValue)
                .On(wirelessLockIdTextBox, t => t.Text)
                .ErrorMessage(wirelessLockIdErrorLabel)
                .TwoWay();

            removeButton.Click += RemoveButton_Click;
        }

        private void RemoveButton_Click(NEventArgs arg)
        {
            // If nothing is subscribed, a click does nothing. The original event args are passed
            // on so the handler can find the clicked node in the widget tree.
            Row_Removed?.Invoke(this, arg);
        }

        public override NWidget GetWidget()
        {
            // The row has no single root widget. Callers take the individual panel properties
            // instead.
            return null;
        }

        private void InitializeComponents()
        {
            InitializeDeviceIdSection();
            InitializePrimaryDescriptionSection();
            InitializeSecondaryDescriptionSection();
            InitializeContactSection();
            InitializeRexSection();
            InitializeWirelessLockIdSection();
            InitializeRemoveSection();
        }

        private void InitializeDeviceIdSection()
        {
            deviceNumberLabel = new NLabel();
        }

        private void InitializePrimaryDescriptionSection()
        {
            primaryDescriptionTextbox = new CTextBox
            {
                MaxLength = 100,
                VerticalPlacement = ENVerticalPlacement.Center,
                MinWidth = 275,
                MaxWidth = 275
            };
        }

        private void InitializeSecondaryDescriptionSection()
        {
            secondaryDescriptionTextbox = new CTextBox
            {
                MaxLength = 100,
                VerticalPlacement = ENVerticalPlacement.Center,
                MinWidth = 275,
                MaxWidth = 275
            };
        }

        private void InitializeContactSection()
        {
            contactCheckBox = new CCheckbox();
        }

        private void InitializeRexSection()
        {
            rexCheckBox = new CCheckbox();
        }

        private void InitializeWirelessLockIdSection()
        {
            wirelessLockIdTextBox = new CTextBox
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Hint = wirelessLockIdMask,
                Required = true,
                MaxLength = 3
            };

            wirelessLockIdErrorLabel = new CErrorMessageLabel
            {
                TextAlignment = ENContentAlignment.TopCenter,
            };

            wirelessLockIdPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Equal,
                FitMode = ENStackFitMode.Equal,
                Tag = viewModel
            };
            wirelessLockIdPanel.AddUserClass("WirelessLockIdTextBox");
            wirelessLockIdPanel.Add(wirelessLockIdTextBox);
            wirelessLockIdPanel.Add(wirelessLockIdErrorLabel);
        }

        private void InitializeRemoveSection()
        {
            // The delete button is created with an empty label and shows only its image.
            removeButton = CImageButton.CreateButton<CLabelImageButton>(ButtonActionType.Delete, "");
            removeButton.AddUserClass("Dark");
        }
    }
}
