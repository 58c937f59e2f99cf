/*
 * Builds the first page of the controller wizard as a vertical stack of labelled fields and ties
 * each field to the shared ControllerWizardViewModel. The constructor fills the view model's
 * BaudRates before InitializeComponents runs, because the baud-rate combo box is filled from that
 * list. SetBindings runs last, once every widget exists. The controller type, sub-type and reader
 * type combo boxes also turn the selected index back into a typed value, through the item's Tag or
 * the ReaderTypes array, and set it on the view model. Whether the sub-type, protocol, RS485 and
 * baud-rate fields are shown follows view model flags through one-way bindings.
 */
using System;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.Configuration;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    /// <summary>
    /// The controller wizard's first step: names, controller type and sub-type, serial number,
    /// reader type, reader protocol, RS485 and baud rate. Every field writes into the wizard's
    /// view model, whose setters copy the values into the controller that is saved.
    /// </summary>
    public class ControllerStepControl : ControlBase
    {
        /// <summary>
        /// The controller types the wizard's view model and door step know how to set up.
        /// </summary>
        private static readonly KTTypes[] ControllerTypes =
        {
            KTTypes.KT100,
            KTTypes.KT300,
            KTTypes.KT3_Loop,
            KTTypes.KT410V2,
            KTTypes.KT400_Intellikey,
            KTTypes.KT400_IntellikeyApollo,
            KTTypes.KT410_IntellikeyApollo
        };

        /// <summary>
        /// Reader type choices in combo box order. ReaderTypeComboBox_SelectedIndexChanged indexes
        /// this array with the selected index, so the items added in InitializeComponents must keep
        /// this order; index 0 is NoReaderValue.
        /// </summary>
        private static readonly string[] ReaderTypes =
        {
            ControllerWizardViewModel.NoReaderValue,
            ControllerWizardViewModel.IOSmartReaderValue,
            ControllerWizardViewModel.IOProxPelreriaReaderValue,
            ControllerWizardViewModel.IOProxUKReaderValue
        };

        /// <summary>
        /// Shared with the rest of the wizard. This step writes fields into it and reads its lists
        /// and visibility flags.
        /// </summary>
        private readonly ControllerWizardViewModel viewModel;
        private NStackPanel mainLayoutPanel;
        private NamingControl namingControl;
        private CComboBox controllerTypeComboBox;
        private CComboBox controllerSubTypeComboBox;
        /// <summary>
        /// Holds the sub-type label and combo box so the pair hides as one. It starts collapsed and
        /// then follows UseControllerSubTypeVisible.
        /// </summary>
        private NStackPanel controllerSubTypePanel;
        private CTextBox serialNumberTextBox;
        private CErrorMessageLabel serialNumberErrorLabel;
        private CComboBox readerTypeComboBox;
        private CComboBox readerProtocolComboBox;
        /// <summary>
        /// Holds the protocol label and combo box. It starts collapsed and then follows
        /// ReaderCommunicationTypeVisible.
        /// </summary>
        private NStackPanel readerProtocolPanel;
        private CCheckbox useRS485Checkbox;
        private CComboBox baudRateComboBox;
        /// <summary>
        /// Shown only while UseRS485 is true, the same property the RS485 checkbox writes.
        /// </summary>
        private NStackPanel baudRatePanel;

        /// <summary>
        /// Order matters here. BaudRates must be set before InitializeComponents reads it, and
        /// SetBindings needs the widgets that InitializeComponents creates.
        /// </summary>
        public ControllerStepControl(ControllerWizardViewModel viewModel)
        {
            this.viewModel = viewModel;
            // The rates the controller screen offers (the enum also holds aliases).
            this.viewModel.BaudRates = ConfigurationViewModel.NewBaudRates();
            InitializeComponents();
            SetBindings();
        }

        public override NWidget GetWidget() => mainLayoutPanel;

        private void SetBindings()
        {
            // Errors on the primary name show in the naming control's error label and mark its
            // label. The secondary name has no error display.
            this.Binding(this.viewModel, m => m.PrimaryName)
                .On(this.namingControl.PrimaryLanguage, t => t.Text)
                .ErrorMessage(this.namingControl.PrimaryLanguageErrorMessageLabel)
                .ErrorAssociation(this.namingControl.PrimaryLanguageLabel)
                .TwoWay();
            this.Binding(this.viewModel, m => m.SecondaryName)
                .On(this.namingControl.SecondaryLanguage, t => t.Text)
                .TwoWay();
            // Serial number errors show in the label placed under the text box inside the same
            // field panel.
            this.Binding(this.viewModel, m => m.SerialNnumber)
                .On(this.serialNumberTextBox, t => t.Text)
                .ErrorMessage(this.serialNumberErrorLabel)
                .TwoWay();

            // The sub-type combo box is bound two-way by index and also reports through its
            // handler. A user selection therefore sets both SelectedKTSubTypeIndex and
            // ControllerSubType.
            this.Binding(this.viewModel, m => m.SelectedKTSubTypeIndex)
                .On(this.controllerSubTypeComboBox, c => c.SelectedIndex)
                .TwoWay();
            // The converter turns the view model's bool into the panel's ENVisibility value.
            this.Binding(this.viewModel, m => m.UseControllerSubTypeVisible)
                .On(this.controllerSubTypePanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // Besides this index binding, the handler sets ReaderTypeValue from ReaderTypes.
            // Choosing index 2, for example, gives IOProxPelreriaReaderValue.
            this.Binding(this.viewModel, m => m.ReaderTypeIndex)
                .On(this.readerTypeComboBox, c => c.SelectedIndex)
                .TwoWay();

            // Protocol index 0 is the blank entry ahead of the protocols, as the view model reads it.
            this.Binding(this.viewModel, m => m.SelectedReaderProtocolIndex)
                .On(this.readerProtocolComboBox, c => c.SelectedIndex)
                .TwoWay();
            this.Binding(this.viewModel, m => m.ReaderCommunicationTypeVisible)
                .On(this.readerProtocolPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // The checkbox's Checked state follows UseRS485, and its visibility follows
            // UseRS485Visible.
            this.Binding(this.viewModel, m => m.UseRS485)
                .On(this.useRS485Checkbox, c => c.Checked)
                .TwoWay();
            this.Binding(this.viewModel, m => m.UseRS485Visible)
                .On(this.useRS485Checkbox, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
            // Ticking the checkbox writes UseRS485 through the binding above, and this binding
            // then shows the baud-rate panel. Clearing it hides the panel again.
            this.Binding(this.viewModel, m => m.UseRS485)
                .On(this.baudRatePanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
            // The index counts into BaudRates, in the order the items were added in
            // InitializeComponents.
            this.Binding(this.viewModel, m => m.SelectedBaudRateIndex)
                .On(this.baudRateComboBox, c => c.SelectedIndex)
                .TwoWay();
        }

        /// <summary>
        /// Maps the selected row back to its KTTypes value through the Tag set when the item was
        /// added. A negative index (no selection) leaves ControllerType unchanged. Selecting row 1
        /// sets KT300.
        /// </summary>
        private void ControllerTypeComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            var index = (int)arg.NewValue;
            if (index >= 0)
            {
                this.viewModel.ControllerType = (KTTypes)this.controllerTypeComboBox.Items[index].Tag;
            }
        }

        /// <summary>
        /// Rows follow the Enum.GetValues order of KtSubTypes, and each row's Tag holds its value.
        /// A negative index is ignored.
        /// </summary>
        private void ControllerSubTypeComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            var index = (int)arg.NewValue;
            if (index >= 0)
            {
                this.viewModel.ControllerSubType = (KtSubTypes)this.controllerSubTypeComboBox.Items[index].Tag;
            }
        }

        /// <summary>
        /// No Tag is used here: the index counts straight into ReaderTypes, matching the item
        /// order. A negative index is ignored.
        /// </summary>
        private void ReaderTypeComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            var index = (int)arg.NewValue;
            if (index >= 0)
            {
                this.viewModel.ReaderTypeValue = ReaderTypes[index];
            }
        }

        /// <summary>
        /// Adds widgets in display order. Each optional field starts collapsed until its visibility
        /// binding sets it.
        /// </summary>
        private void InitializeComponents()
        {
            this.mainLayoutPanel = new NStackPanel
            {
                VerticalSpacing = 15,
                Padding = new NMargins(15)
            };

            this.namingControl = CreateControl(() => new NamingControl(ComponentType.Controller, ENHVDirection.LeftToRight, SR.ControllerName, true));
            this.mainLayoutPanel.Add(this.namingControl);

            this.controllerTypeComboBox = new CComboBox { HorizontalPlacement = ENHorizontalPlacement.Left };
            // Each item shows the translated name and carries its KTTypes value in Tag, which the
            // selection handler reads.
            foreach (var controllerType in ControllerTypes)
            {
                this.controllerTypeComboBox.Items.Add(new NComboBoxItem(controllerType.GetTranslatedName()) { Tag = controllerType });
            }
            this.controllerTypeComboBox.SelectedIndexChanged += ControllerTypeComboBox_SelectedIndexChanged;
            this.mainLayoutPanel.Add(Field(SR.ControllerType, this.controllerTypeComboBox));

            this.controllerSubTypeComboBox = new CComboBox
            {
                UserClass = "ControllerSubTypeConfigControl",
                HorizontalPlacement = ENHorizontalPlacement.Left
            };
            // Lists every KtSubTypes value in declaration order, with the enum name as the item
            // text.
            foreach (KtSubTypes subType in Enum.GetValues(typeof(KtSubTypes)).Cast<KtSubTypes>())
            {
                this.controllerSubTypeComboBox.Items.Add(new NComboBoxItem(subType.ToString()) { Tag = subType });
            }
            this.controllerSubTypeComboBox.SelectedIndexChanged += ControllerSubTypeComboBox_SelectedIndexChanged;
            this.controllerSubTypePanel = Field(SR.ControllerSubType, this.controllerSubTypeComboBox);
            this.controllerSubTypePanel.Visibility = ENVisibility.Collapsed;
            this.mainLayoutPanel.Add(this.controllerSubTypePanel);

            // MaxLength stops input at 8 characters, the same count as the zero hint.
            this.serialNumberTextBox = new CTextBox
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Hint = "00000000",
                TextAlign = ENTextHorzAlign.Center,
                MaxLength = 8,
                MinWidth = 72
            };
            this.serialNumberErrorLabel = new CErrorMessageLabel();
            var serialNumberPanel = Field(SR.SerialNumber, this.serialNumberTextBox);
            // The error label goes inside the field panel, under the text box.
            serialNumberPanel.Add(this.serialNumberErrorLabel);
            this.mainLayoutPanel.Add(serialNumberPanel);

            this.readerTypeComboBox = new CComboBox { HorizontalPlacement = ENHorizontalPlacement.Left };
            foreach (var readerType in ReaderTypes)
            {
                // Items carry no Tag; the handler looks up ReaderTypes by index instead.
                this.readerTypeComboBox.Items.Add(new NComboBoxItem(readerType));
            }
            this.readerTypeComboBox.SelectedIndexChanged += ReaderTypeComboBox_SelectedIndexChanged;
            this.mainLayoutPanel.Add(Field(SR.ReaderType, this.readerTypeComboBox));

            this.readerProtocolComboBox = new CComboBox { HorizontalPlacement = ENHorizontalPlacement.Left };
            // The blank first item shifts every protocol by one: ReaderProtocol entry n sits at
            // combo index n + 1, so entry 0 is at index 1.
            this.readerProtocolComboBox.Items.Add(new NComboBoxItem(string.Empty));
            this.viewModel.ReaderProtocol.ForEach(protocol => this.readerProtocolComboBox.Items.Add(new NComboBoxItem(protocol.Value)));
            this.readerProtocolPanel = Field(SR.ReaderCommunicationProtocol, this.readerProtocolComboBox);
            this.readerProtocolPanel.Visibility = ENVisibility.Collapsed;
            this.mainLayoutPanel.Add(this.readerProtocolPanel);

            // Added without a Field wrapper because the checkbox carries its own text. It stays
            // collapsed until UseRS485Visible turns true.
            this.useRS485Checkbox = new CCheckbox("RS485") { Visibility = ENVisibility.Collapsed };
            this.mainLayoutPanel.Add(this.useRS485Checkbox);

            this.baudRateComboBox = new CComboBox { HorizontalPlacement = ENHorizontalPlacement.Left };
            // Items follow BaudRates order so that SelectedBaudRateIndex counts into both. Unlike
            // the protocol list, there is no blank entry here.
            this.viewModel.BaudRates.ForEach(baudRate => this.baudRateComboBox.Items.Add(new NComboBoxItem(baudRate.Value)));
            this.baudRatePanel = Field(SR.BaudRate, this.baudRateComboBox);
            this.baudRatePanel.Visibility = ENVisibility.Collapsed;
            this.mainLayoutPanel.Add(this.baudRatePanel);
        }

        /// <summary>
        /// Stacks a label above its input. Callers may add more widgets, such as the serial
        /// number's error label, or toggle the whole panel's visibility.
        /// </summary>
        private static NStackPanel Field(string label, NWidget input)
        {
            var panel = new NStackPanel { VerticalSpacing = 5, Direction = ENHVDirection.TopToBottom };
            panel.Add(new NLabel(label));
            panel.Add(input);
            return panel;
        }
    }
}
