/*
 * Builds and runs the controller configuration panel: status and vital LEDs, end-of-line resistor,
 * reader communication protocol, keypad, module baud rate and reader template, plus a reader-types
 * section. LoadData builds the widget tree, lets ConfigurationViewModel load its lists, fills each
 * combo box from the matching ordered dictionary, and then binds combo indexes and panel
 * visibility to the view model. Items are added in dictionary order, so a combo's SelectedIndex is
 * the position of the chosen key in that dictionary. InitializeBaudRate reloads the view model's
 * references and rebuilds the baud rate list for the controller's current reader protocol. When
 * that protocol has changed since it was last recorded, it also resets reader templates,
 * exit-reader visibility and the selected baud rate.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.Configuration.ReaderTypes;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.Configuration
{
    /// <summary>
    /// Keeps the layout panels and combo boxes as fields so later calls can refill or show and hide
    /// them. GetWidget hands out only mainLayoutPanel, which holds every other widget.
    /// </summary>
    public class ConfigurationControl : ControlBase
    {
        /// <summary>
        /// Supplies the controller model, its readers and the tracked module lists that decide
        /// whether a reader protocol switch is carried out.
        /// </summary>
        private readonly Controllers.Views.ControllerViewModel controller;
        /// <summary>
        /// Created in the constructor with the control's CancellationToken and shared by every
        /// load, fill and binding step below.
        /// </summary>
        private readonly ConfigurationViewModel viewModel;
        private CStackPanel mainLayoutPanel;
        private CStackPanel leftColumnPanel;
        private CStackPanel rightColumnPanel;
        private CStackPanel readerTypesWithExitDoorsPanel;
        private CStackPanel readerTypesPanel;
        private CStackPanel ledPanel;
        private CStackPanel endOfLineResistorPanel;
        private CStackPanel readerProtocolPanel;
        private CStackPanel keypadPanel;
        private CStackPanel modulesPanel;
        private CComboBox vitalLedCombo;
        private CComboBox keypadTypeCombo;
        private CComboBox escapeKeyCombo;
        private CComboBox baudRateCombo;
        private CComboBox readerTemplateCombo;
        private CComboBox endOfLineTypeCombo;
        private CComboBox readerProtocolCombo;
        private NRadioButton ledOnRadioButton;
        private NRadioButton ledOffRadioButton;
        private NRadioButtonGroup ledOnOffRadioGroup;
        /// <summary>
        /// Null until InitializeReaderTypeControl runs, so the three Is...Selected properties throw
        /// a NullReferenceException if they are read before LoadData has built the components.
        /// </summary>
        private ReaderTypesControl readerTypesControl;
        /// <summary>
        /// Created only for KT1C90X, KT1C90X_ATS and KT1C95X and left null for other types, which
        /// is why BaudRateComboBox checks it before changing its visibility.
        /// </summary>
        private CStackPanel exitDoorsPanel;
        /// <summary>
        /// Protocol that BaudRateComboBox last acted on. It is seeded from the model in
        /// InitializeBaudRateComboBox and updated only when a switch is carried out, so a switch
        /// blocked by tracked modules is tried again on the next call.
        /// </summary>
        private InputReaderCommunicationProtocolType previousReaderProtocolType;

        public ConfigurationControl(Controllers.Views.ControllerViewModel controller)
        {
            this.controller = controller;
            // The view model receives the same controller object, so both read and write one
            // controller model.
            viewModel = new ConfigurationViewModel(controller, CancellationToken);
        }

        public bool IsIoSmartSelected { get => readerTypesControl.IsIoSmartSelected; }
        public bool IsOSDPSelected { get => readerTypesControl.IsOSDPSelected; }
        public bool IsOSDPioSmartSelected { get => readerTypesControl.IsOSDPioSmartSelected; }

        /// <summary>
        /// Uses baudRateCombo and previousReaderProtocolType, so it expects LoadData to have built
        /// and filled the components first.
        /// </summary>
        public async Task InitializeBaudRate()
        {
            await viewModel.LoadReferences(CancellationToken);
            BaudRateComboBox();
        }

        /// <summary>
        /// Order matters here. The widgets must exist before the combos are filled, and the combos
        /// must be filled before SetBindings, so that bound indexes point at real items.
        /// </summary>
        public async Task LoadData()
        {
            View.IsBusy = true;

            await InitializeComponentsAsync();
            await viewModel.Initialize(CancellationToken);
            InitializeComboBoxes();
            SetBindings();

            View.IsBusy = false;
        }

        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }
        
        /// <summary>
        /// Index bindings are two-way: picking an item writes its position into the view model, and
        /// setting the index in the view model moves the selection. Display flags are one-way and
        /// pass through BooleanToENVisibilityConverter to show or hide whole sections.
        /// </summary>
        public void SetBindings()
        {
            Binding(viewModel, m => m.SelectedVitalLEDIndex)
                .On(vitalLedCombo, combo => combo.SelectedIndex).TwoWay();

            Binding(viewModel, m => m.SelectedEndOfLineResistorIndex)
                .On(endOfLineTypeCombo, combo => combo.SelectedIndex).TwoWay();

            Binding(viewModel, m => m.SelectedReaderProtocolIndex)
                .On(readerProtocolCombo, combo => combo.SelectedIndex).TwoWay();

            Binding(viewModel, m => m.SelectedKeypadTypeIndex)
                .On(keypadTypeCombo, combo => combo.SelectedIndex).TwoWay();

            Binding(viewModel, m => m.SelectedReaderTemplateIndex)
                .On(readerTemplateCombo, combo => combo.SelectedIndex).TwoWay();

            Binding(viewModel, m => m.SelectedEscapeKeyIndex)
                .On(escapeKeyCombo, combo => combo.SelectedIndex).TwoWay();

            Binding(viewModel, m => m.SelectedBaudRateIndex)
                .On(baudRateCombo, combo => combo.SelectedIndex).TwoWay();

            // The index follows the order in which the buttons were added to the group's panel: On
            // came first, so 0 means On and 1 means Off.
            Binding(viewModel, m => m.StatusLEDIndex)
                .On(ledOnOffRadioGroup, rg => rg.SelectedIndex).TwoWay();

            Binding(viewModel, m => m.DisplayEndOfLineResistor)
                .On(endOfLineResistorPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter()).OneWay();

            Binding(viewModel, m => m.DisplayReaderProtocol)
                .On(readerProtocolPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter()).OneWay();

            Binding(viewModel, m => m.DisplayKeypad)
                .On(keypadPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter()).OneWay();

            Binding(viewModel, m => m.DisplayModules)
                .On(modulesPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter()).OneWay();

            Binding(viewModel, m => m.DisplayLED)
                .On(ledPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter()).OneWay();

            // In the KT1C90X, KT1C90X_ATS and KT1C95X layout, readerTypesPanel stays empty. Those
            // reader types are shown in readerTypesWithExitDoorsPanel, which is driven by the flag
            // below.
            Binding(viewModel, m => m.DisplayReaderTypes)
                .On(readerTypesPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter()).OneWay();

            Binding(viewModel, m => m.DisplayReaderTypesWithExitDoors)
                .On(readerTypesWithExitDoorsPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter()).OneWay();
        }

        private async Task InitializeComponentsAsync()
        {
            // Columns space their sections at mainSpacing * 3, which is 30, while items inside a
            // section use 10.
            var mainSpacing = 10;
            mainLayoutPanel = new CStackPanel { UserClass = "ControllerConfigControl", VerticalSpacing = 15 };

            // Two columns side by side. The left column holds reader types, LEDs, end-of-line
            // resistor and reader protocol; the right column holds keypad and modules.
            var leftToRightPanel = new CStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 45,
            };

            leftColumnPanel = new CStackPanel { VerticalSpacing = mainSpacing * 3, UserClass = "ControllerConfigControlStackSize" };
            rightColumnPanel = new CStackPanel { VerticalSpacing = mainSpacing * 3, UserClass = "ControllerConfigControlStackSize" };

            leftToRightPanel.Add(leftColumnPanel);
            leftToRightPanel.Add(rightColumnPanel);

            readerTypesPanel = new CStackPanel { VerticalSpacing = mainSpacing };
            readerTypesWithExitDoorsPanel = new CStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 45, UserClass = "ControllerConfigControlStackLighterGreyBack ControllerConfigControlStack30Padding" };
            ledPanel = new CStackPanel { VerticalSpacing = mainSpacing, UserClass = "ControllerConfigControlStack15LRPadding" };
            endOfLineResistorPanel = new CStackPanel { VerticalSpacing = mainSpacing, UserClass = "ControllerConfigControlStack15LRPadding" };
            readerProtocolPanel = new CStackPanel { VerticalSpacing = mainSpacing, UserClass = "ControllerConfigControlStack15LRPadding" };

            // The order of these Add calls sets the top-to-bottom order of the left column.
            leftColumnPanel.Add(readerTypesPanel);
            leftColumnPanel.Add(ledPanel);
            leftColumnPanel.Add(endOfLineResistorPanel);
            leftColumnPanel.Add(readerProtocolPanel);

            keypadPanel = new CStackPanel { VerticalSpacing = mainSpacing, UserClass = "ControllerConfigControlStack15LRPadding" };
            modulesPanel = new CStackPanel { VerticalSpacing = mainSpacing, UserClass = "ControllerConfigControlStack15LRPadding" };
            
            rightColumnPanel.Add(keypadPanel);
            rightColumnPanel.Add(modulesPanel);

            // Runs before leftToRightPanel is added below. For the three wide controller types,
            // readerTypesWithExitDoorsPanel therefore lands in mainLayoutPanel first, above the
            // two columns. The call also awaits the controller's readers.
            await InitializeReaderTypeControl();

            mainLayoutPanel.Add(leftToRightPanel);
            CH4Label lblLEDs = new CH4Label(SR.LEDs);
            lblLEDs.UserClass = "Separator";
            lblLEDs.AddUserClass("ControllerConfigTitle");

            ledPanel.Add(lblLEDs);

            var statusLedLabel = new NLabel(SR.StatusLEDs);
            NStackPanel ledOnOffradioPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 15
            };
            ledOnRadioButton = new NRadioButton(SR.On);
            ledOffRadioButton = new NRadioButton(SR.Off);

            ledOnOffradioPanel.Add(ledOnRadioButton);
            ledOnOffradioPanel.Add(ledOffRadioButton);
            // The group wraps the panel holding both buttons. Its SelectedIndex is the value
            // SetBindings ties to StatusLEDIndex.
            ledOnOffRadioGroup = new NRadioButtonGroup(ledOnOffradioPanel);

            ledPanel.Add(PairBoxWithUserClass(statusLedLabel, ledOnOffRadioGroup, ENPairBoxRelation.Box1BeforeBox2));

            // The out parameter stores the new combo in the field, and the pair box is added
            // straight to ledPanel, so the returned pair box is not needed.
            InputWithUserClass(SR.VitalLEDs, out vitalLedCombo, ledPanel);

            CH4Label lblEndOfLineResistor = new CH4Label(SR.EndOfLineResistor);
            lblEndOfLineResistor.UserClass = "Separator";
            lblEndOfLineResistor.AddUserClass("ControllerConfigTitle");
            endOfLineResistorPanel.Add(lblEndOfLineResistor);

            InputWithUserClass(SR.Type, out endOfLineTypeCombo, endOfLineResistorPanel);

            CH4Label lblReaderCommProtocol = new CH4Label(SR.ReaderCommunicationProtocol);
            lblReaderCommProtocol.UserClass = "Separator";
            lblReaderCommProtocol.AddUserClass("ControllerConfigTitle");
            readerProtocolPanel.Add(lblReaderCommProtocol);

            InputWithUserClass(SR.Type, out readerProtocolCombo, readerProtocolPanel);

            CH4Label lblKeypad = new CH4Label(SR.Keypad);
            lblKeypad.UserClass = "Separator";
            lblKeypad.AddUserClass("ControllerConfigTitle");
            keypadPanel.Add(lblKeypad);

            // Keypad type passes Fill instead of the default Left placement, so its combo
            // stretches across the pair box; every other input here keeps the defaults.
            InputWithUserClass(SR.KeypadType, out keypadTypeCombo, keypadPanel, null, ENPairBoxRelation.Box1BeforeBox2, ENHorizontalPlacement.Fill);
            InputWithUserClass(SR.EscapeKey, out escapeKeyCombo, keypadPanel);

            CH4Label lblModules = new CH4Label(SR.Modules);
            lblModules.UserClass = "Separator";
            lblModules.AddUserClass("ControllerConfigTitle");
            modulesPanel.Add(lblModules);

            InputWithUserClass(SR.BaudRate, out baudRateCombo, modulesPanel);
            InputWithUserClass(SR.ReaderTemplate, out readerTemplateCombo, modulesPanel);
        }

        /// <summary>
        /// Each fill method returns without adding items when its list in the view model is null,
        /// which leaves that combo empty and its bound index pointing at nothing.
        /// </summary>
        private void InitializeComboBoxes()
        {
            InitializeVitalLedComboBox();
            InitializeEndOfLineResistorComboBox();
            InitializeReaderProtocolComboBox();
            InitializeKeypadTypeComboBox();
            InitializeEscapeKeyComboBox();
            InitializeBaudRateComboBox();
            InitializeReaderTemplateComboBox();
        }

        private void InitializeVitalLedComboBox()
        {
            IOrderedDictionary<VitalLEDsType, string> vitalLEDs = viewModel.VitalLEDs;

            if (vitalLEDs == null)
            {
                return;
            }

            // Only the display values go into the combo. The key behind a selection is recovered
            // by position, which equals the combo index.
            vitalLEDs.ForEach(led => vitalLedCombo.Items.Add(new NComboBoxItem(led.Value)));
        }

        private void InitializeEndOfLineResistorComboBox()
        {
            IOrderedDictionary<InputResistorTypes, string> endOfLineResistors = viewModel.EndOfLineResistors;

            if (endOfLineResistors == null)
            {
                return;
            }

            endOfLineResistors.ForEach(eol => endOfLineTypeCombo.Items.Add(new NComboBoxItem(eol.Value)));
        }

        private void InitializeReaderProtocolComboBox()
        {
            IOrderedDictionary<InputReaderCommunicationProtocolType, string> readerProtocols = viewModel.ReaderProtocol;

            if (readerProtocols == null)
            {
                return;
            }

            readerProtocols.ForEach(eol => readerProtocolCombo.Items.Add(new NComboBoxItem(eol.Value)));
        }

        private void InitializeKeypadTypeComboBox()
        {
            IOrderedDictionary<KeypadTypes, string> keypadTypes = viewModel.KeypadTypes;

            if (keypadTypes == null)
            {
                return;
            }

            keypadTypes.ForEach(kt => keypadTypeCombo.Items.Add(new NComboBoxItem(kt.Value)));
        }

        private void InitializeEscapeKeyComboBox()
        {
            IOrderedDictionary<AsciiKeypadCode, string> escapeKeys = viewModel.EscapeKeys;

            if (escapeKeys == null)
            {
                return;
            }

            escapeKeys.ForEach(esc => escapeKeyCombo.Items.Add(new NComboBoxItem(esc.Value)));
        }

        private void InitializeBaudRateComboBox()
        {
            // Seeds the protocol baseline with the model's value, or the enum default when none is
            // set. The first BaudRateComboBox call then sees a change only if the protocol was
            // altered after loading.
            previousReaderProtocolType = controller.ControllerModel.ReaderCommunicationProtocolType.GetValueOrDefault();
            IOrderedDictionary<BaudRate, string> baudRates = viewModel.BaudRates;

            if (baudRates == null)
            {
                return;
            }

            baudRates.ForEach(br => baudRateCombo.Items.Add(new NComboBoxItem(br.Value)));
        }

        /// <summary>
        /// Unlike InitializeReaderTemplateComboBox, it clears the combo first, so it can run again
        /// after a protocol change. It then selects the entry keyed by FirstReaderTemplateId and
        /// binds the index again.
        /// </summary>
        private void ReaderTemplateComboBoxBinding()
        {
            readerTemplateCombo.Items.Clear();
            IOrderedDictionary<int, string> readerTemplates = viewModel.ReaderTemplates;

            if (readerTemplates != null)
            {
                readerTemplates.ForEach(rt => readerTemplateCombo.Items.Add(new NComboBoxItem(rt.Value)));
            }

            viewModel.SelectedReaderTemplateIndex = viewModel.ReaderTemplates.IndexOf(viewModel.FirstReaderTemplateId);

            Binding(viewModel, m => m.SelectedReaderTemplateIndex)
                .On(readerTemplateCombo, combo => combo.SelectedIndex).TwoWay();
        }

        /// <summary>
        /// Rebuilds the baud rate list from scratch. It edits viewModel.BaudRates directly, so
        /// adding or removing 9600 carries over to later calls and to every index lookup against
        /// that dictionary.
        /// </summary>
        private void BaudRateComboBox()
        {
            baudRateCombo.Items.Clear();

            // With no protocol set, the dictionary keeps its current entries and is only copied
            // back into the combo.
            if (controller.ControllerModel.ReaderCommunicationProtocolType != null)
            {
                switch (controller.ControllerModel.ReaderCommunicationProtocolType)
                {
                    // Without a reader protocol, 9600 is taken out of the choices; with OSDP or
                    // OSDP ioSmart it is put back if missing. For example, a switch from None to
                    // OSDP adds 9600 with the label "9600".
                    case InputReaderCommunicationProtocolType.None:
                        if (viewModel.BaudRates.ContainsKey(BaudRate.Rate9600))
                        {
                            viewModel.BaudRates.Remove(BaudRate.Rate9600);
                        }

                        break;
                    
                    case InputReaderCommunicationProtocolType.OSDP:
                    case InputReaderCommunicationProtocolType.OSDP_IO_SMART:
                        if (!viewModel.BaudRates.ContainsKey(BaudRate.Rate9600))
                        {
                            viewModel.BaudRates.Add(BaudRate.Rate9600, "9600");
                        }

                        break;
                }
            }

            IOrderedDictionary<BaudRate, string> baudRates = viewModel.BaudRates;

            if (baudRates != null)
            {
                baudRates.ForEach(br => baudRateCombo.Items.Add(new NComboBoxItem(br.Value)));
            }

            // Items.Clear() left no selection (the view model kept the controller's rate): that
            // rate is selected again.
            if (int.TryParse(controller.ControllerModel.Rs485BaudRate, out var baudRate))
            {
                // The parsed number is cast straight to BaudRate, so Rs485BaudRate must hold the
                // enum's numeric value. A non-numeric string leaves the selection as it was.
                viewModel.SelectedBaudRateIndex = viewModel.BaudRates.IndexOf((BaudRate)baudRate);
            }

            // Only a change from the recorded protocol triggers the reset below. A call with the
            // same protocol just refills the list and reselects the controller's rate.
            if (previousReaderProtocolType != controller.ControllerModel.ReaderCommunicationProtocolType.GetValueOrDefault())
            {
                switch (controller.ControllerModel.ReaderCommunicationProtocolType)
                {
                    case InputReaderCommunicationProtocolType.OSDP:                        
                        // A switch to OSDP goes ahead only when no plain and no OSDP ioSmart
                        // modules are tracked. Otherwise nothing below runs and the baseline stays
                        // the same.
                        if (controller.TrackedModuleItemModels.Count == 0 && controller.TrackedOsdpIoSmartModuleItemModels.Count == 0)
                        {
                            ReaderTemplateComboBoxBinding();

                            if (exitDoorsPanel != null)
                            {
                                exitDoorsPanel.Visibility = ENVisibility.Visible;
                            }

                            // OSDP protocols default the module rate to 9600, which the first
                            // switch made sure is in BaudRates, so its index exists.
                            viewModel.SelectedBaudRateIndex = viewModel.BaudRates.IndexOf(BaudRate.Rate9600);

                            Binding(viewModel, m => m.SelectedBaudRateIndex)
                                .On(baudRateCombo, combo => combo.SelectedIndex).TwoWay();

                            // The baseline is recorded only here, after the switch has been
                            // applied.
                            previousReaderProtocolType = (InputReaderCommunicationProtocolType)controller.ControllerModel.ReaderCommunicationProtocolType;
                        }

                        break;

                    case InputReaderCommunicationProtocolType.OSDP_IO_SMART:
                        // Mirrors the OSDP case, but here plain and OSDP modules are the ones that
                        // block the switch.
                        if (controller.TrackedModuleItemModels.Count == 0 && controller.TrackedOsdpModuleItemModels.Count == 0)
                        {
                            ReaderTemplateComboBoxBinding();

                            if (exitDoorsPanel != null)
                            {
                                exitDoorsPanel.Visibility = ENVisibility.Visible;
                            }

                            viewModel.SelectedBaudRateIndex = viewModel.BaudRates.IndexOf(BaudRate.Rate9600);

                            Binding(viewModel, m => m.SelectedBaudRateIndex)
                                .On(baudRateCombo, combo => combo.SelectedIndex).TwoWay();

                            previousReaderProtocolType = (InputReaderCommunicationProtocolType)controller.ControllerModel.ReaderCommunicationProtocolType;
                        }

                        break;

                    // Going back to None hides the exit readers and selects BaudRate.Rate115200. It
                    // is blocked while any OSDP or OSDP ioSmart modules are tracked.
                    case InputReaderCommunicationProtocolType.None:
                        if (controller.TrackedOsdpModuleItemModels.Count == 0 && controller.TrackedOsdpIoSmartModuleItemModels.Count == 0)
                        {
                            ReaderTemplateComboBoxBinding();

                            if (exitDoorsPanel != null)
                            {
                                exitDoorsPanel.Visibility = ENVisibility.Collapsed;
                            }

                            // IndexOf returns the position of BaudRate.Rate115200 in the list after
                            // 9600 was removed above. This assumes Default is present in
                            // BaudRates.
                            viewModel.SelectedBaudRateIndex = viewModel.BaudRates.IndexOf(BaudRate.Rate115200);

                            Binding(viewModel, m => m.SelectedBaudRateIndex)
                                .On(baudRateCombo, combo => combo.SelectedIndex).TwoWay();

                            previousReaderProtocolType = (InputReaderCommunicationProtocolType)controller.ControllerModel.ReaderCommunicationProtocolType;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Fills the reader template list once during LoadData, without clearing it.
        /// ReaderTemplateComboBoxBinding is the refill used after a protocol change.
        /// </summary>
        private void InitializeReaderTemplateComboBox()
        {
            IOrderedDictionary<int, string> readerTemplates = viewModel.ReaderTemplates;

            if (readerTemplates == null)
            {
                return;
            }

            readerTemplates.ForEach(rt => readerTemplateCombo.Items.Add(new NComboBoxItem(rt.Value)));
        }

        /// <summary>
        /// Builds the reader-type section. It loads the controller's readers first, because
        /// ReaderTypesControl reads them. KT1C90X, KT1C90X_ATS and KT1C95X get a wider layout with a
        /// separate exit-reader column. Every other type gets the plain readerTypesPanel.
        /// </summary>
        private async Task InitializeReaderTypeControl()
        {
            await controller.GetReaders(CancellationToken);

            if (controller.ControllerModel.KtType == KTTypes.KT1C90X ||
                controller.ControllerModel.KtType == KTTypes.KT1C90X_ATS ||
                controller.ControllerModel.KtType == KTTypes.KT1C95X)
            {
                CStackPanel readerTypesTitle = new CStackPanel { VerticalSpacing = 10 };

                CH4Label readerTypesLabel = new CH4Label(SR.ReaderTypes);
                readerTypesLabel.UserClass = "Separator";
                readerTypesLabel.AddUserClass("ControllerConfigTitle");

                readerTypesTitle.Add(readerTypesLabel);

                readerTypesControl = CreateControl(() => new ReaderTypesControl(controller));
                readerTypesTitle.Add(readerTypesControl);

                exitDoorsPanel = new CStackPanel { VerticalSpacing = 10 };

                CH4Label readerTypesWithExitDoorsLabel = new CH4Label(SR.EnableExitReaders);
                readerTypesWithExitDoorsLabel.UserClass = "Separator";
                readerTypesWithExitDoorsLabel.AddUserClass("ControllerConfigTitle");

                exitDoorsPanel.Add(readerTypesWithExitDoorsLabel);

                // The secondary and warning widgets come from the same ReaderTypesControl, so the
                // exit-reader column and the main reader list share one control's state.
                exitDoorsPanel.Add(readerTypesControl.GetSecondaryWidget());
                exitDoorsPanel.Add(readerTypesControl.GetWarningWidget());

                readerTypesWithExitDoorsPanel.Add(readerTypesTitle);
                readerTypesWithExitDoorsPanel.Add(exitDoorsPanel);
                mainLayoutPanel.Add(readerTypesWithExitDoorsPanel);
                
                // Exit readers are shown only for OSDP and OSDP ioSmart, which matches what
                // BaudRateComboBox sets on later protocol switches.
                if (controller.ControllerModel.ReaderCommunicationProtocolType == InputReaderCommunicationProtocolType.OSDP ||
                    controller.ControllerModel.ReaderCommunicationProtocolType == InputReaderCommunicationProtocolType.OSDP_IO_SMART)
                {
                    exitDoorsPanel.Visibility = ENVisibility.Visible;
                }
                else
                {
                    exitDoorsPanel.Visibility = ENVisibility.Collapsed;
                }

                // Returning here skips the plain layout below, so readerTypesPanel gets no content
                // for these controller types.
                return;
            }

            CH4Label lblReaderTypes = new CH4Label(SR.ReaderTypes);
            lblReaderTypes.UserClass = "Separator";
            lblReaderTypes.AddUserClass("ControllerConfigTitle");

            readerTypesPanel.Add(lblReaderTypes);

            readerTypesControl = CreateControl(() => new ReaderTypesControl(controller));
            readerTypesPanel.Add(readerTypesControl);
            
            // The shaded background and padding are added only when the control reports that
            // readers can be added.
            if (readerTypesControl.CanAddReaders)
            {
                readerTypesPanel.AddUserClass("ControllerConfigControlStackLighterGreyBack");
                readerTypesPanel.AddUserClass("ControllerConfigControlStack15Padding");
            }
        }

        /// <summary>
        /// Static and internal, so other code in the assembly can reuse it. It pairs two widgets
        /// with spacing 5 under the shared ControllerConfigPairBox style.
        /// </summary>
        internal static NPairBox PairBoxWithUserClass(NWidget box1, NWidget box2, ENPairBoxRelation relation)
        {
            NPairBox pairBox = new NPairBox
            {
                Box1 = box1,
                Box2 = box2,
                BoxesRelation = relation,
                UserClass = "ControllerConfigPairBox",
                Spacing = 5
            };

            return pairBox;
        }

        /// <summary>
        /// Creates a label-and-combo pair and returns the combo through out, so callers can keep it
        /// in a field. hint and hPlacement go straight onto the combo.
        /// </summary>
        internal static NPairBox InputWithUserClass(string labelText, out CComboBox combo, NStackPanel panel, string hint = null,
            ENPairBoxRelation relation = ENPairBoxRelation.Box1BeforeBox2, ENHorizontalPlacement hPlacement = ENHorizontalPlacement.Left)
        {
            NLabel label = new NLabel(labelText);
            combo = new CComboBox
            {
                Hint = hint,
                HorizontalPlacement = hPlacement
            };

            NPairBox pairBox = PairBoxWithUserClass(label, combo, relation);

            // With a null panel the pair box is only returned, for the caller to place; otherwise
            // it is also added to panel.
            if (panel == null)
            {
                return pairBox;
            }

            panel.Add(pairBox);
            return pairBox;
        }
    }
}
