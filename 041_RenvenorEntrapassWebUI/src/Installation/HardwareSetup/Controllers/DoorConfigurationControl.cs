/*
 * Builds the panel for configuring one door of a controller. The panel has a header with an
 * enable/disable switch and the door title. Below the header are a naming section, an options
 * column and a pair of door images. Each constructor stores the communication protocol and
 * controller type in a DoorConfigurationControlViewModel before building any widget, because
 * InitializeOptionsPanel reads them to choose which fields to add and how long reader serials may
 * be. Names, contact checkboxes, the exit-reader flag, the exit door image and the entry OSDP
 * address are linked to the view model by bindings, while the public properties read enable state,
 * fail mode, serials and address text straight from the widgets.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Converters.Controllers;
using Renvenor.Entrapass.Web.UI.Converters.Doors;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Nevron.Nov.Dom;
using Nevron.Nov.Presentation;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    public class DoorConfigurationControl : ControlBase
    {
        /// <summary>
        /// Shared with the bindings and the converters built in SetBindings. Each constructor
        /// creates it before InitializeComponents, because the options layout reads its protocol
        /// index and controller type.
        /// </summary>
        private DoorConfigurationControlViewModel viewModel;
        /// <summary>
        /// Read only inside InitializeComponents, so it must be assigned before that call; true
        /// adds the borderless style class to the root panel.
        /// </summary>
        private bool hideBorder;

        private NStackPanel mainLayout;
        private NDockPanel header;
        private CH2Label titleLabel;
        private NStackPanel whitePanel;
        private NStackPanel titleStack;
        private NStackPanel namingControlStack;
        private NStackPanel bottomPanel;
        private NStackPanel optionsMainStack;
        private NStackPanel optionFieldsStack;
        private NStackPanel doorsPanel;
        private NStackPanel doorsImageStack;
        private NStackPanel lockingHardwareStack;
        private NStackPanel ioSmartStack;
        private NStackPanel serialIOSmartStack;
        private Renvenor.Entrapass.Web.UI.Controls.CSwitchButton enableDisableButton;
        private Renvenor.Entrapass.Web.UI.Controls.NamingControl.NamingControl namingControl;
        private CCheckbox doorContactCheckbox;
        private CCheckbox rexContactCheckbox;
        private CCheckbox enableExitDoorCheckbox;
        private NPairBox entryIOSmartSerialPair;
        private NPairBox exitIOSmartSerialPair;
        private CTextBox entryIOSmartSerialTextBox;
        private CTextBox exitIOSmartSerialTextBox;
        private NLabel entryIOSmartSerialLabel;
        private NLabel entryAddressLabel;
        private NPairBox entryAddressPair;
        private NPairBox exitAddressPair;
        /// <summary>
        /// The entry and exit address combo boxes each hold the choices 0 to 126. Only the entry
        /// one is bound to the view model.
        /// </summary>
        private CComboBox addressOSDPComboBox;
        private CErrorMessageLabel addressOSDPErrorLabel;
        private NStackPanel addressOSDPPanel;
        private CComboBox addressExitOSDPComboBox;
        private CErrorMessageLabel addressExitOSDPErrorLabel;
        private NStackPanel addressExitOSDPPanel;
        private CSwitchButton failModeButton;
        /// <summary>
        /// Each of these single-visible panels holds exactly one door image.
        /// </summary>
        private NSingleVisiblePanel entryPanel;
        private NSingleVisiblePanel exitPanel;
        private NImageBox entryDoor;
        private NImageBox exitDoor;

        /// <summary>
        /// With protocol index 0 the options column gets neither the address panel nor the
        /// reader-serial block, and the serial boxes keep 8-digit hints. Controller type and
        /// selected address keep the view model defaults. If invertOptionsDirection is true,
        /// bottomPanel runs right to left, so the door images sit to the left of the options.
        /// </summary>
        public DoorConfigurationControl(string doorName, bool invertOptionsDirection = false, bool hideBorder = false)
        {
            this.viewModel = new DoorConfigurationControlViewModel();
            this.hideBorder = hideBorder;
            this.viewModel.SelectedCommunicationProtocolIndex = 0;
            InitializeComponents();
            // InitializeComponents creates the title with a default text, so the caller's name can
            // only be applied after that call.
            titleLabel.Text = doorName;
            if (invertOptionsDirection)
                this.bottomPanel.Direction = ENHVDirection.RightToLeft;
            // Bindings come last because they refer to widgets that InitializeComponents creates.
            SetBindings();
        }

        /// <summary>
        /// The protocol index decides the option fields. Index 1 shows serial fields only. Index 2
        /// adds the address panel and 10-digit serials. Index 3 adds the address panel with 8-digit
        /// serials.
        /// </summary>
        public DoorConfigurationControl(string doorName, int selectedCommunicationProtocolIndex, KTTypes controllerType, bool invertOptionsDirection = false, bool hideBorder = false)
        {
            this.viewModel = new DoorConfigurationControlViewModel();
            this.hideBorder = hideBorder;
            this.viewModel.SelectedCommunicationProtocolIndex = selectedCommunicationProtocolIndex;
            this.viewModel.ControllerType = controllerType;
            // Set to -1 before SetBindings links it, through CComboBoxIndexOffsetConverter, to the
            // entry address combo box.
            this.viewModel.SelectedAddressIndex = -1;
            InitializeComponents();
            titleLabel.Text = doorName;
            if (invertOptionsDirection)
                this.bottomPanel.Direction = ENHVDirection.RightToLeft;
            SetBindings();
        }

        /// <summary>
        /// Raised with this control as sender, after the fail mode switch and the settings panel
        /// have taken the switch's new state.
        /// </summary>
        public event EventHandler<EventArgs> EnablingChanged;

        public DoorConfigurationControlViewModel ViewModel => viewModel;

        public int DoorNumber { get; set; }

        /// <summary>
        /// Write-only. Passing false collapses the switch so it takes no space; passing true shows
        /// it again.
        /// </summary>
        public bool EnableDisableButtonVisible
        {
            set
            {
                this.enableDisableButton.Visibility = ENVisibility.Visible;
                if (!value)
                {
                    this.enableDisableButton.Visibility = ENVisibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Write-only; lets the owner lock the switch while leaving it visible.
        /// </summary>
        public bool EnableDisableButtonEnabled
        {
            set => this.enableDisableButton.Enabled = value;
        }

        public string DoorTitle => titleLabel.Text;

        /// <summary>
        /// True while the switch is in its Enable position; the switch starts checked.
        /// </summary>
        public bool IsEnable => this.enableDisableButton.Checked;

        /// <summary>
        /// This block is placed in the options column only when the protocol index is nonzero.
        /// </summary>
        public NStackPanel IoSmartSerialField => ioSmartStack;

        public CTextBox EntryIoSmartReaderSerialTextBox => this.entryIOSmartSerialTextBox;

        public string EntryIoSmartReaderSerial => this.entryIOSmartSerialTextBox.Text;

        public string ExitIoSmartReaderSerial => this.exitIOSmartSerialTextBox.Text;

        /// <summary>
        /// This panel is placed in the options column only when the protocol index is 2 or 3.
        /// </summary>
        public NStackPanel AddressField => this.addressOSDPPanel;

        public CComboBox AddressOSDPComboBox => this.addressOSDPComboBox;

        public CComboBox AddressExitOSDPComboBox => this.addressExitOSDPComboBox;

        /// <summary>
        /// Empty or whitespace-only text gives -1, not null. Otherwise the untrimmed text is
        /// converted, so "12" gives 12, and text that is not a number makes Convert.ToInt32 throw a
        /// FormatException.
        /// </summary>
        public int? OSDPAddress => string.IsNullOrEmpty(this.addressOSDPComboBox.Text.Trim()) ? -1 : Convert.ToInt32(this.addressOSDPComboBox.Text);

        public int? OSDPExitAddress => string.IsNullOrEmpty(this.addressExitOSDPComboBox.Text.Trim()) ? -1 : Convert.ToInt32(this.addressExitOSDPComboBox.Text);

        /// <summary>
        /// Reads the same combo box as OSDPAddress, so both return the same value. Likewise,
        /// IoSmartOSDPExitReaderAddress mirrors OSDPExitAddress.
        /// </summary>
        public int? IoSmartOSDPReaderAddress => string.IsNullOrEmpty(this.addressOSDPComboBox.Text.Trim()) ? -1 : Convert.ToInt32(this.addressOSDPComboBox.Text);

        public int? IoSmartOSDPExitReaderAddress => string.IsNullOrEmpty(this.addressExitOSDPComboBox.Text.Trim()) ? -1 : Convert.ToInt32(this.addressExitOSDPComboBox.Text);

        public NamingControl NamingField => namingControl;

        /// <summary>
        /// The returned stack holds the locking-hardware label and the fail mode switch, and it is
        /// always the last entry in the options column.
        /// </summary>
        public NStackPanel FailModelSwitchButtonField => lockingHardwareStack;

        /// <summary>
        /// Follows the fail mode switch, which starts unchecked.
        /// </summary>
        public bool IsFailSafe => this.failModeButton.Checked;

        /// <summary>
        /// Reads the view model rather than the checkbox; the two-way binding keeps the two in
        /// step.
        /// </summary>
        public bool IsDoorContact => viewModel.IsDoorContactEnabled;

        public bool IsREX => viewModel.IsRexContactEnabled;

        public bool IsExitDoorEnabled => viewModel.IsExitReaderEnabled;

        public CCheckbox DoorContactField => doorContactCheckbox;

        public CCheckbox REXField => rexContactCheckbox;

        public CCheckbox EnableExitReaderField => enableExitDoorCheckbox;

        /// <summary>
        /// The root holds the header and, below it, the settings panel.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainLayout;
        }

        /// <summary>
        /// Each binding links a view model property to a widget property. TwoWay bindings also
        /// write user edits back to the view model. The primary-name binding additionally routes
        /// validation messages to the naming control's error label and its associated label.
        /// </summary>
        private void SetBindings()
        {
            this.Binding(this.viewModel, vm => vm.PrimaryName)
                .On(this.namingControl.PrimaryLanguage, nc => nc.Text)
                .ErrorMessage(this.namingControl.PrimaryLanguageErrorMessageLabel)
                .ErrorAssociation(this.namingControl.PrimaryLanguageLabel)
                .TwoWay();
            this.Binding(this.viewModel, vm => vm.SecondaryName)
                .On(this.namingControl.SecondaryLanguage, nc => nc.Text)
                .TwoWay();
            this.Binding(this.viewModel, vm => vm.IsDoorContactEnabled)
                .On(this.doorContactCheckbox, c => c.Checked)
                .TwoWay();
            this.Binding(this.viewModel, vm => vm.IsRexContactEnabled)
                .On(this.rexContactCheckbox, c => c.Checked)
                .TwoWay();
            this.Binding(this.viewModel, vm => vm.IsExitReaderEnabled)
                .On(this.enableExitDoorCheckbox, c => c.Checked)
                .TwoWay();

            // show hide exit reader address on exit reader enabling
            this.Binding(this.viewModel, vm => vm.IsExitReaderEnabled)
                .On(this.exitIOSmartSerialPair, c => c.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
            // The exit address pair is tied to the same flag, so the exit combo box appears and
            // disappears together with the exit serial field.
            this.Binding(this.viewModel, vm => vm.IsExitReaderEnabled)
                .On(this.exitAddressPair, c => c.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
            // The Entry labels are shown only when an exit reader is enabled. With a single
            // reader, the inputs appear without a label.
            this.Binding(this.viewModel, vm => vm.IsExitReaderEnabled)
                .On(this.entryIOSmartSerialLabel, c => c.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
            this.Binding(this.viewModel, vm => vm.IsExitReaderEnabled)
                .On(this.entryAddressLabel, c => c.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
            // The exit door image is produced from DoorImage by a converter that also receives the
            // view model. The entry image is fixed in InitializeDoorsPanel.
            this.Binding(this.viewModel, vm => vm.DoorImage)
                .On(this.exitDoor, c => c.Image)
                .Converter(new DoorExitImageConverter(this.viewModel))
                .OneWay();
            // Only the entry address combo box is bound; the exit combo box is read directly
            // through OSDPExitAddress.
            this.Binding(this.viewModel, m => m.SelectedAddressIndex)
                .On(this.addressOSDPComboBox, t => t.SelectedIndex)
                .Converter(new CComboBoxIndexOffsetConverter())
                .ErrorMessage(this.addressOSDPErrorLabel)
                .TwoWay();
        }

        /// <summary>
        /// Turning the door off disables the settings panel below the header, together with the fail
        /// mode button, while the switch in the header stays usable; listeners are
        /// told after the state has changed.
        /// </summary>
        private void EnableDisableButton_SelectedValueChanged(NValueChangeEventArgs arg)
        {
            this.failModeButton.Enabled = this.enableDisableButton.Checked;
            this.whitePanel.Enabled = this.enableDisableButton.Checked;

            EnablingChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Keeps the two checkboxes opposite: checking the exit reader clears REX, and unchecking
        /// it checks REX. Through the two-way binding, IsRexContactEnabled follows that change.
        /// </summary>
        private void EnableExitDoorCheckbox_CheckedChanged(NValueChangeEventArgs arg)
        {
            this.rexContactCheckbox.Checked = !(bool)arg.NewValue;
        }

        private void InitializeComponents()
        {
            // The root stack carries the style class and a 596 minimum width. Its child order,
            // header then settings panel, is set at the end of this method.
            this.mainLayout = new NStackPanel()
            {
                UserClass = "ControllerDoorConfigControl",
                FillMode = ENStackFillMode.Middle,
                MinWidth = 596,
            };

            if(this.hideBorder)
            {
                this.mainLayout.AddUserClass("ControllerDoorConfigControlNoBorder");
            }

            this.header = new NDockPanel();
            header.UniformWidths = ENUniformSize.Max;

            this.titleStack = new NStackPanel() { HorizontalPlacement = ENHorizontalPlacement.Center };

            this.titleLabel = new CH2Label($"{SR.Door}#");

            this.titleStack.Add(this.titleLabel);

            // Checked is set in the initializer, before the handler is attached, so the starting
            // state raises no event and the settings panel starts enabled.
            enableDisableButton = new CSwitchButton(SR.Enable, SR.Disable)
            {
                Checked = true,
            };
            this.enableDisableButton.SelectedValueChanged += EnableDisableButton_SelectedValueChanged;

            // Dock layout: the switch on the left, the title on the right, and an empty widget as
            // a placeholder between them.
            this.header.Add(new NContentHolder(this.enableDisableButton), ENDockArea.Left);
            this.header.Add(new NWidget(), ENDockArea.Top);
            this.header.Add(this.titleStack, ENDockArea.Right);

            this.whitePanel = new NStackPanel()
            {
                UserClass = "ControllerDoorConfigControlInnerContainer",
            };

            // naming
            this.namingControl = CreateControl(() => new NamingControl(ENHVDirection.TopToBottom, null, true, MaxLengthType.Unlimited) { ComponentType = ComponentType.GeneralDoor });
            namingControl.RemoveWidthLimits();
            this.namingControlStack = new NStackPanel() { Margins = new NMargins(0, 20, 0, 0) };

            this.namingControlStack.Add(this.namingControl);

            // address
            this.bottomPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.FirstAndLast,
                FitMode = ENStackFitMode.Equal,
                Margins = new NMargins(0, 0, 0, 15)
            };

            // The address section must be built first: InitializeOptionsPanel adds
            // addressOSDPPanel, which is still null before this call.
            InitializeAddressSection();
            InitializeOptionsPanel();
            InitializeDoorsPanel();

            // The order added here is the left-to-right order of options and door images; the
            // constructors may reverse it.
            this.bottomPanel.Add(this.optionsMainStack);
            this.bottomPanel.Add(this.doorsPanel);

            this.whitePanel.Add(this.namingControlStack);
            this.whitePanel.Add(bottomPanel);

            this.mainLayout.Add(this.header);
            this.mainLayout.Add(this.whitePanel);
        }

        private void InitializeOptionsPanel()
        {
            this.optionsMainStack = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalSpacing = 10,
            };
            this.optionFieldsStack = new NStackPanel
            {
                UserClass = "ControllerDoorConfigControlInnerOptions",
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                FillMode = ENStackFillMode.Equal,
                VerticalSpacing = 10,
                HorizontalSpacing = 30,
                Padding = new NMargins(0, 10, 0, 0)
            };

            doorContactCheckbox = new CCheckbox(SR.DoorContact);
            rexContactCheckbox = new CCheckbox(SR.REXContactConfig);

            //// exit door
            enableExitDoorCheckbox = new CCheckbox(SR.EnableExitReader)
            {
                Visibility = ENVisibility.Collapsed
            };
            this.enableExitDoorCheckbox.CheckedChanged += EnableExitDoorCheckbox_CheckedChanged;

            entryIOSmartSerialTextBox = new CTextBox()
            {
                Hint = "00000000",
                MaxLength = 8,
                MinWidth = 92,
                TextAlign = ENTextHorzAlign.Center,
            };
            // Protocol index 2, where index minus one equals 1, gives a hint of ten zeros and a
            // maximum length of 10. Any other index gives eight. Both lines overwrite the
            // initializer values just set.
            entryIOSmartSerialTextBox.Hint = this.viewModel.SelectedCommunicationProtocolIndex - 1 == 1 ? "0000000000" : "00000000";
            entryIOSmartSerialTextBox.MaxLength = this.viewModel.SelectedCommunicationProtocolIndex - 1 == 1 ? 10 : 8;

            exitIOSmartSerialTextBox = new CTextBox()
            {
                Hint = "00000000",
                MaxLength = 8,
                MinWidth = 92,
                TextAlign = ENTextHorzAlign.Center,
            };
            exitIOSmartSerialTextBox.Hint = this.viewModel.SelectedCommunicationProtocolIndex - 1 == 1 ? "0000000000" : "00000000";
            exitIOSmartSerialTextBox.MaxLength = this.viewModel.SelectedCommunicationProtocolIndex - 1 == 1 ? 10 : 8;

            // With Box1AfterBox2, the label in Box1 is laid out after the text box in Box2.
            entryIOSmartSerialPair = new NPairBox()
            {
                BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
                Spacing = 4,
            };
            // Starts collapsed; the IsExitReaderEnabled binding shows it.
            entryIOSmartSerialLabel = new NLabel(SR.Entry) { Visibility = ENVisibility.Collapsed };
            entryIOSmartSerialPair.Box1 = entryIOSmartSerialLabel;
            entryIOSmartSerialPair.Box2 = entryIOSmartSerialTextBox;

            // Starts collapsed, with a 12 left margin that separates it from the entry pair once
            // it is shown.
            exitIOSmartSerialPair = new NPairBox()
            {
                BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
                Spacing = 4,
                Margins = new NMargins(12, 0, 0, 0),
                Visibility = ENVisibility.Collapsed,
            };
            exitIOSmartSerialPair.Box1 = new NLabel(SR.Exit);
            exitIOSmartSerialPair.Box2 = exitIOSmartSerialTextBox;

            this.serialIOSmartStack = new NStackPanel()
            {
                HorizontalSpacing = 10,
                Direction = ENHVDirection.LeftToRight,
            };
            this.serialIOSmartStack.Add(entryIOSmartSerialPair);
            this.serialIOSmartStack.Add(exitIOSmartSerialPair);

            this.ioSmartStack = new NStackPanel()
            {
                VerticalSpacing = 4,
            };
            this.ioSmartStack.Add(new NLabel(SR.ReaderSN));
            this.ioSmartStack.Add(serialIOSmartStack);

            //locking hardware
            failModeButton = new CSwitchButton(SR.FailSafe, SR.FailSecure)
            {
                Checked = false
            };

            this.lockingHardwareStack = new NStackPanel()
            {
                VerticalSpacing = 4,
            };
            this.lockingHardwareStack.Add(new NLabel(SR.LockingHardware));
            this.lockingHardwareStack.Add(failModeButton);

            // The order of these Add calls is the display order: door contact, REX, exit-reader
            // checkbox, address, reader serials, and locking hardware last.
            this.optionFieldsStack.Add(doorContactCheckbox);
            this.optionFieldsStack.Add(rexContactCheckbox);
            
            // For an MR52 controller the exit-reader checkbox is placed in the options. The
            // checkbox starts collapsed, and EnableExitReaderField exposes it so owners can show
            // it.
            if (this.ViewModel.ControllerType == KTTypes.MR52)
            {               
                this.optionFieldsStack.Add(enableExitDoorCheckbox);
            }
            else if (this.viewModel.SelectedCommunicationProtocolIndex - 1 != 1 || this.viewModel.SelectedCommunicationProtocolIndex - 1 != 2)
            {    
                this.optionFieldsStack.Add(enableExitDoorCheckbox);
            }

            // Index 2 gives 1 and index 3 gives 2, so only those two indexes add the address
            // panel.
            if (this.viewModel.SelectedCommunicationProtocolIndex - 1 == 1 || this.viewModel.SelectedCommunicationProtocolIndex - 1 == 2)
            {
                this.optionFieldsStack.Add(this.addressOSDPPanel);
            }

            // Only protocol index 0 leaves the reader-serial block out.
            if (this.viewModel.SelectedCommunicationProtocolIndex != 0)
            {
                this.optionFieldsStack.Add(this.ioSmartStack);
            }
            
            this.optionFieldsStack.Add(this.lockingHardwareStack);

            // The Options heading uses the Separator style class above the fields.
            this.optionsMainStack.Add(new CH4Label(SR.Options)
            {
                UserClass = "Separator",
                Padding = new NMargins(0, 0, 0, 9)
            });
            this.optionsMainStack.Add(optionFieldsStack);
        }

        private void InitializeDoorsPanel()
        {
            // Entry and exit images sit side by side. The entry image is a fixed resource, and the
            // exit image box starts empty until the DoorImage binding fills it.
            this.doorsImageStack = new NStackPanel()
            {
                UserClass = "ControllerDoorConfigControlInnerDoors",
                Direction = ENHVDirection.LeftToRight,
                Margins = new NMargins(0, 56, 0, 0)
            };
            doorsPanel = new NStackPanel();
            entryPanel = new NSingleVisiblePanel();
            exitPanel = new NSingleVisiblePanel();
            entryDoor = new NImageBox(CResources.Image_DoorGraphics_Entry_enabled_png);
            exitDoor = new NImageBox();

            entryPanel.Add(entryDoor);
            exitPanel.Add(exitDoor);

            this.doorsImageStack.Add(entryPanel);
            this.doorsImageStack.Add(exitPanel);


            doorsPanel.Add(this.doorsImageStack);
        }

        /// <summary>
        /// Builds the address block: an Address label above a row holding the entry and exit pairs.
        /// In each pair the combo box comes first and its label after it. Both panels carry the
        /// view model in Tag.
        /// </summary>
        private void InitializeAddressSection()
        {
            entryAddressPair = new NPairBox()
            {
                BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
                Spacing = 4,
            };
            this.addressOSDPComboBox = new CComboBox()
            {
                Hint = "--Select--",
                MaxWidth = 72,
                Margins = new NMargins(0, 0, 5, 0),
            };
            // The combo box is filled before being placed in its pair.
            InitializeAddressOSDPComboBox();
            entryAddressLabel = new NLabel(SR.Entry) { Visibility = ENVisibility.Collapsed };
            entryAddressPair.Box1 = entryAddressLabel;
            entryAddressPair.Box2 = addressOSDPComboBox;

            exitAddressPair = new NPairBox()
            {
                BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
                Spacing = 4,
            };
            this.addressExitOSDPComboBox = new CComboBox()
            {
                Hint = "--Select--",
                MaxWidth = 72,
            };
            InitializeAddressExitOSDPComboBox();
            exitAddressPair.Box1 = new NLabel(SR.Exit);
            exitAddressPair.Box2 = addressExitOSDPComboBox;

            var addressPanel = new NStackPanel()
            {
                HorizontalSpacing = 10,
                Direction = ENHVDirection.LeftToRight,
                Tag = this.viewModel
            };
            addressPanel.Add(entryAddressPair);
            addressPanel.Add(exitAddressPair);

            this.addressOSDPPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                Tag = this.viewModel
            };
            this.addressOSDPPanel.Add(new NLabel(SR.Address));
            this.addressOSDPPanel.Add(addressPanel);
        }

        /// <summary>
        /// Adds 127 items, 0 to 126, whose text and Tag are both the decimal string. Item i
        /// therefore shows "i", and OSDPAddress parses that text back to i.
        /// </summary>
        private void InitializeAddressOSDPComboBox()
        {
            for (int i = 0; i < 127; i++)
            {
                addressOSDPComboBox.Items.Add(new NComboBoxItem(i.ToString()) { Tag = i.ToString() });
            }
        }

        /// <summary>
        /// Builds the same 0 to 126 list for the exit combo box, whose text OSDPExitAddress parses.
        /// </summary>
        private void InitializeAddressExitOSDPComboBox()
        {
            for (int i = 0; i < 127; i++)
            {
                addressExitOSDPComboBox.Items.Add(new NComboBoxItem(i.ToString()) { Tag = i.ToString() });
            }
        }
    }
}
