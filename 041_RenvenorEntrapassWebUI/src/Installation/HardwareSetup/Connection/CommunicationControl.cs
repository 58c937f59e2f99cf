/*
 * Builds a two-column form for a controller connection's communication settings and keeps it in
 * sync with a ConnectionViewModel. The constructor builds the whole widget tree once.
 * Data-dependent work waits for the first Resume, which fills the baud-rate combo box and then
 * wires the bindings. Because the combo box is filled first, its selected item already exists when
 * the two-way binding reads it. SwitchConnectionType shows or hides groups of fields according to
 * the model's connection type, and GetWidget returns the root panel that holds both columns.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Nevron.Nov.UI.NamedStyles;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection
{
    /// <summary>
    /// Class for defining the Communication control.
    /// </summary>
    public class CommunicationControl : ControlBase
    {
        /// <summary>
        /// Guards Resume. It is set true before the combo box is filled, so a later resume does not
        /// add the baud-rate items again or register a second copy of every binding.
        /// </summary>
        private bool dataLoaded;
        /// <summary>
        /// Source for every binding in SetBindings and for the connection type read by
        /// SwitchConnectionType. The control never replaces it after construction.
        /// </summary>
        private ConnectionViewModel viewModel;
        private NStackPanel mainPanel;
        private NStackPanel dnsServerPanel;
        private NStackPanel protocolPanel;
        private NStackPanel portPanel;
        private NStackPanel macPanel;
        private NStackPanel ipConfigPanel;
        /// <summary>
        /// The left column holds the MAC or communication-port field, the baud-rate combo box, and
        /// the protocol and port fields. The right column holds the IP settings.
        /// </summary>
        private NStackPanel leftPanel;
        private NStackPanel rightPanel;
        private NStackPanel communicationPortPanel;
        private NStackPanel controllerLoopPanel;
        private NStackPanel ipAddressPanel;
        private NStackPanel subnetMaskPanel;
        private NStackPanel gatewayRouterPanel;
        private CFieldLabel controllerLoopLabel;
        private CFieldLabel protocolLabel;
        private CFieldLabel ipConfigurationLabel;
        private CFieldLabel ipConfigLabel;
        private CFieldLabel dnsServerlabel;
        private CFieldLabel gatewayRouterLabel;
        private CFieldLabel subnetMaskLabel;
        private CFieldLabel ipAddressLabel;
        private CFieldLabel portLabel;
        private CFieldLabel macLabel;
        private CFieldLabel communicationPortLabel;
        /// <summary>
        /// Hint shown beside the MAC box. Its text comes from the server settings when the control
        /// is constructed.
        /// </summary>
        private NLabel macMaskedTextBoxSecondPartLabel;
        private CComboBox controllerLoopComboBox;
        private CSwitchButton protocolSwitch;
        private CSwitchButton ipConfigurationSwitch;
        private CTextBox dnsServerTextBox;
        private CTextBox gatewayRouterTextBox;
        private CTextBox subnetMaskTextBox;
        private CTextBox ipAddressTextBox;
        private CErrorMessageLabel dnsServerErrorMessageLabel;
        private CErrorMessageLabel gatewayRouterErrorMessageLabel;
        private CErrorMessageLabel subnetMaskErrorMessageLabel;
        private CErrorMessageLabel ipAddressErrorMessageLabel;
        private CErrorMessageLabel portErrorMessageLabel;
        private CErrorMessageLabel macErrorMessageLabel;
        private CErrorMessageLabel communicationPortErrorMessageLabel;
        private CMaskedTextBox macMaskedTextBox;
        private NMaskedTextBox portTextBox;
        private NMaskedTextBox communicationMaskedTextBox;
        /// <summary>
        /// Places the port error message beside the port box, not below it as the other fields do.
        /// </summary>
        private NPairBox portErrorPairBox;
        private NPairBox macMaskedTextBoxPairBox;

        /// <summary>
        /// Constructor for creating a new instance of the <see cref="CommunicationControl"/> class.
        /// </summary>
        /// <param name="viewModel">The connection's <see cref="ConnectionViewModel"/>.</param>
        public CommunicationControl(ConnectionViewModel viewModel)
        {
            // Only stored here. InitializeComponents builds widgets without reading the view
            // model, and data from it is first used in Resume.
            this.viewModel = viewModel;
            InitializeComponents();
        }


        /// <summary>
        /// Method called when the Communication control is resumed. Loads the controller
        /// loop baud rates and sets the bindings the first time only.
        /// </summary>
        /// <param name="windowResult"></param>
        /// <param name="data"></param>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            // The base handling runs on every resume. Only the block below is limited to the first
            // one.
            base.Resume(windowResult, data);

            if (!this.dataLoaded)
            {
                // The flag is raised before any work, so a second Resume arriving later takes the
                // skip path even if this one is still running.
                this.dataLoaded = true;

                // The body contains no await, so the busy state is set and cleared within this one
                // synchronous pass.
                View.IsBusy = true;

                // This must run before SetBindings. The view model's selected item has to be one
                // of the combo box's own items when the two-way SelectedItem binding is created.
                InitializeControllerLoopComboBox();

                SetBindings();

                View.IsBusy = false;
            }
        }

        /// <summary>
        /// Method for initializing the controller loop combo box and establishing bindings.
        /// </summary>
        private void InitializeControllerLoopComboBox()
        {
            // Check if this is the new connection or the existing one

            // Firstly we need to identify the connection in combo box collection
            // To achieve that, we need to:
            // 1. Find a connection we want to identify (it will be selected already)
            // 2. Locate the index of combo box item with the same tag
            // 3. Select that item

            foreach (var baudRate in viewModel.BaudRates)
            {
                // The visible text is the entry's value. The tag is the key's position in
                // BaudRates, which is also the number stored in KtIpLoopSpeed.
                var comboBoxItem = new NComboBoxItem(baudRate.Value)
                {
                    Tag = viewModel.BaudRates.IndexOf(baudRate.Key)
                };

                // Items are added in the enumeration order of BaudRates, so combo box positions
                // follow that collection.
                this.controllerLoopComboBox.Items.Add(comboBoxItem);

                // The stored loop speed is compared against each key's position. For example, with
                // KtIpLoopSpeed equal to 2, the third item added becomes the selection.
                if (viewModel.BaudRates.IndexOf(baudRate.Key) == viewModel.ConnectionModel.KtIpLoopSpeed)
                {
                    viewModel.ControllerLoopBaudRateSelectedItem = comboBoxItem;
                }
                    // If it is a new connection and there is no connection selected yet
                else if (viewModel.ConnectionModel.Id == 0 && baudRate.Key == viewModel.BaudRates.GetItem(0).Key)
                {
                    // Reached only when the position did not match. For an unsaved connection (Id
                    // 0), the first entry is chosen as a default. The loop keeps going, so a later
                    // item whose position matches KtIpLoopSpeed overwrites that default, because
                    // the last assignment wins.
                    viewModel.ControllerLoopBaudRateSelectedItem = comboBoxItem;
                }
            }
        }

        /// <summary>
        /// Method used for initializing the Communication control's bindings.
        /// </summary>
        private void SetBindings()
        {
            // Binding for Mac Address
            this.Binding(this.viewModel, vm => vm.MacAddress)
                .On(this.macMaskedTextBox, t => t.Text)
                .ErrorMessage(this.macErrorMessageLabel)
                .ErrorAssociation(this.macLabel)
                .TwoWay();

            // Binding for Controller Loop Baud Rate
            this.Binding(this.viewModel, vm => vm.ControllerLoopBaudRateSelectedItem)
                .On(this.controllerLoopComboBox, t => t.SelectedItem)
                .TwoWay();

            // Binding for Protocol
            this.Binding(this.viewModel, vm => vm.ProtocolChecked)
                .On(this.protocolSwitch, t => t.Checked)
                .TwoWay();

            // Binding for Port
            this.Binding(this.viewModel, vm => vm.Port)
                .On(this.portTextBox, t => t.Text)
                .ErrorMessage(this.portErrorMessageLabel)
                .ErrorAssociation(this.portLabel)
                .TwoWay();

            // Binding for IP Configuration (Static/DHCP)
            this.Binding(this.viewModel, vm => vm.IpConfigurationChecked)
                .On(this.ipConfigurationSwitch, t => t.Checked)
                .TwoWay();

            // Binding for IP Address
            this.Binding(this.viewModel, vm => vm.IpAddress)
                .On(this.ipAddressTextBox, t => t.Text)
                .ErrorMessage(this.ipAddressErrorMessageLabel)
                .ErrorAssociation(this.ipAddressLabel)
                .TwoWay();

            // Binding for Subnet Mask
            this.Binding(this.viewModel, vm => vm.SubnetMask)
                .On(this.subnetMaskTextBox, t => t.Text)
                .ErrorMessage(this.subnetMaskErrorMessageLabel)
                .ErrorAssociation(this.subnetMaskLabel)
                .TwoWay();

            // Binding for Gateway Router
            this.Binding(this.viewModel, vm => vm.GatewayRouter)
                .On(this.gatewayRouterTextBox, t => t.Text)
                .ErrorMessage(this.gatewayRouterErrorMessageLabel)
                .ErrorAssociation(this.gatewayRouterLabel)
                .TwoWay();

            // Binding for DNS Server
            this.Binding(this.viewModel, vm => vm.CorporateDomainNameServer)
                .On(this.dnsServerTextBox, t => t.Text)
                .ErrorMessage(this.dnsServerErrorMessageLabel)
                .ErrorAssociation(this.dnsServerlabel)
                .TwoWay();

            // Binding for the Port Enabled property upon protocol switch button check change
            this.Binding(this.viewModel, vm => vm.ProtocolChecked)
                .On(this.portTextBox, t => t.Enabled)
                .OneWay();

            // Binding for the Ip Address Enabled property upon ip configuration switch button check change
            this.Binding(this.viewModel, vm => vm.IpConfigurationChecked)
                .On(this.ipAddressTextBox, t => t.Enabled)
                .OneWay();

            // Binding for the Subnet Mask Enabled property upon ip configuration switch button check change
            this.Binding(this.viewModel, vm => vm.IpConfigurationChecked)
                .On(this.subnetMaskTextBox, t => t.Enabled)
                .OneWay();

            // Binding for the Gateway Router Enabled property upon ip configuration switch button check change
            this.Binding(this.viewModel, vm => vm.IpConfigurationChecked)
                .On(this.gatewayRouterTextBox, t => t.Enabled)
                .OneWay();

            // Binding for the DNS Server Enabled property upon ip configuration switch button check change
            this.Binding(this.viewModel, vm => vm.IpConfigurationChecked)
                .On(this.dnsServerTextBox, t => t.Enabled)
                .OneWay();

            // Binding for the communication port
            this.Binding(this.viewModel, vm => vm.CommunicationPort)
                .On(this.communicationMaskedTextBox, t => t.Text)
                .ErrorMessage(this.communicationPortErrorMessageLabel)
                .ErrorAssociation(this.communicationPortLabel)
                .TwoWay();
        }

        /// <summary>
        /// Method for getting the Communication control's widget.
        /// </summary>
        /// <returns></returns>
        public override NWidget GetWidget()
        {
            // The same panel instance is returned on every call. It already holds both columns
            // from construction.
            return mainPanel;
        }

        /// <summary>
        /// Method triggered on Connection type changed to switch the components accordingly.
        /// </summary>
        public void SwitchConnectionType()
        {
            // Is IP connection
            if (viewModel.ConnectionModel.ConnectionType == ConnectionType.Ip)
            {
                // An IP connection hides the MAC, protocol and port fields and the entire right
                // column with its IP settings. It shows the two-digit communication port field in
                // place of the MAC field. The controller loop panel is not touched, so it stays
                // visible for both types.
                this.macPanel.Visibility = ENVisibility.Collapsed;
                this.protocolPanel.Visibility = ENVisibility.Collapsed;
                this.portPanel.Visibility = ENVisibility.Collapsed;
                this.rightPanel.Visibility = ENVisibility.Collapsed;
                this.communicationPortPanel.Visibility = ENVisibility.Visible;
            }
            else
            {
                // Any type other than Ip restores the MAC, protocol, port and IP settings and
                // hides the communication port field. This matches the state the panels start in.
                this.macPanel.Visibility = ENVisibility.Visible;
                this.protocolPanel.Visibility = ENVisibility.Visible;
                this.portPanel.Visibility = ENVisibility.Visible;
                this.rightPanel.Visibility = ENVisibility.Visible;
                this.communicationPortPanel.Visibility = ENVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Method for initializing all the necessary components.
        /// </summary>
        private void InitializeComponents()
        {
            //Main Stack Panel
            this.mainPanel = new NStackPanel
            {
                UserClass = "ConnectionMainContent",
                Direction = ENHVDirection.LeftToRight
            };

            #region Left Panel

            this.leftPanel = new NStackPanel
            {
                UserClass = "ConnectionLeftContent"
            };

            this.macPanel = new NStackPanel
            {
                UserClass = "ConnectionLeftInnerContent"
            };

            // Each field follows the same pattern: a label, an input and an error label. The label
            // is also passed to ErrorAssociation in SetBindings, so a validation error can be tied
            // to it.
            this.macLabel = new CFieldLabel(SR.MACAdress);

            this.macErrorMessageLabel = new CErrorMessageLabel();

            // The mask takes three two-character groups separated by hyphens. Required marks the
            // field as mandatory, and the hint label beside it shows the beginning from server
            // settings.
            this.macMaskedTextBox = new CMaskedTextBox
            {
                UserClass = "ConnectionMacMaskedTextBox",
                Mask = "AA-AA-AA",
                Required = true
            };

            this.macMaskedTextBoxSecondPartLabel = new NLabel(ApplicationContext.Current.ServerSettings.BeginningMacAddress)
            {
                UserClass = "Hint"
            };

            // Pairs the masked box with the hint so they stay together on one line group. The pair
            // is placed left-aligned with 5 units between the two parts.
            this.macMaskedTextBoxPairBox = new NPairBox(this.macMaskedTextBox, this.macMaskedTextBoxSecondPartLabel, ENPairBoxRelation.VSplit)
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Spacing = 5
            };
            
            this.macPanel.Add(this.macLabel);
            this.macPanel.Add(this.macMaskedTextBoxPairBox);
            this.macPanel.Add(this.macErrorMessageLabel);

            // Starts collapsed so that, before SwitchConnectionType is first called, the layout
            // already matches the non-IP branch.
            this.communicationPortPanel = new NStackPanel
            {
                Visibility = ENVisibility.Collapsed
            };
            this.communicationPortErrorMessageLabel = new CErrorMessageLabel();

            this.communicationPortLabel = new CFieldLabel(SR.CommunicationPort);

            // Two digit positions. The prompt character '0' makes unfilled positions show as zeros
            // rather than blanks.
            this.communicationMaskedTextBox = new CMaskedTextBox
            {
                UserClass = "ConnectionCommunicationMaskedTextBox",
                Mask = "00",
                PromptChar = '0'
            };
            
            this.communicationPortPanel.Add(this.communicationPortLabel);
            this.communicationPortPanel.Add(this.communicationMaskedTextBox);
            this.communicationPortPanel.Add(this.communicationPortErrorMessageLabel);

            // This panel has no error label. The baud rate comes only from the fixed list filled
            // in Resume, and its binding sets no error message.
            this.controllerLoopPanel = new NStackPanel();

            this.controllerLoopLabel = new CFieldLabel(SR.ControllerLoopBaudRate);

            this.controllerLoopComboBox = new CComboBox
            {
                UserClass = "ConnectionControllerLoopComboBox"
            };

            this.controllerLoopPanel.Add(this.controllerLoopLabel);
            this.controllerLoopPanel.Add(this.controllerLoopComboBox);

            this.protocolPanel = new NStackPanel();

            this.protocolLabel = new CFieldLabel(SR.Protocol);

            // The switch's two captions are UDP and TCP. Its checked state is bound two-way to
            // ProtocolChecked, and the same property drives the port box's Enabled state one way.
            this.protocolSwitch = new CSwitchButton(SR.UDP, SR.TCP)
            {
                UserClass = "ConnectionProtocolSwitch"
            };

            this.protocolPanel.Add(this.protocolLabel);
            this.protocolPanel.Add(this.protocolSwitch);

            this.portPanel = new NStackPanel();

            this.portLabel = new CFieldLabel(SR.Port);

            // Five digit positions with '0' as the prompt. Unfilled places show as zeros, so an
            // entry of 80 typed into the last two places reads as 00080.
            this.portTextBox = new NMaskedTextBox
            {
                UserClass = "ConnectionPortMaskedTextBox",
                Mask = "00000",
                PromptChar = '0'
            };

            this.portPanel.Add(this.portLabel);
            // The error label is created after the port label is added because it goes into the
            // pair box below, not directly into the panel.
            this.portErrorMessageLabel = new CErrorMessageLabel();

            // HSplit with the text box first lays the input and its error message out as a pair.
            // The pair is then added as a single child of the port panel.
            this.portErrorPairBox = new NPairBox(this.portTextBox, this.portErrorMessageLabel)
            {
                BoxesRelation = ENPairBoxRelation.HSplit,
                UserClass = "TextBoxErrorMessagePairBox"
            };
            this.portPanel.Add(this.portErrorPairBox);

            // The order here is the on-screen order of the left column. The MAC and
            // communication-port panels share the first slot in practice, since
            // SwitchConnectionType always shows exactly one of them.
            this.leftPanel.Add(this.macPanel);
            this.leftPanel.Add(this.communicationPortPanel);
            this.leftPanel.Add(this.controllerLoopPanel);
            this.leftPanel.Add(this.protocolPanel);
            this.leftPanel.Add(this.portPanel);

            #endregion

            #region Right Panel

            this.rightPanel = new NStackPanel
            {
                UserClass = "ConnectionRightContent"
            };

            this.ipConfigPanel = new NStackPanel
            {
                UserClass = "ConnectionRightInnerContent"
            };

            this.ipConfigurationLabel = new CFieldLabel(SR.IPconfiguration);

            // The switch's two captions are Static and DHCP. Its checked state is bound to
            // IpConfigurationChecked, which in turn enables or disables the IP address, subnet
            // mask, gateway and DNS boxes through one-way bindings.
            this.ipConfigurationSwitch = new CSwitchButton(SR.Static, SR.DHCP);

            this.ipConfigPanel.Add(this.ipConfigurationLabel);
            this.ipConfigPanel.Add(this.ipConfigurationSwitch);

            this.ipAddressPanel = new NStackPanel
            {
                UserClass = "ConnectionRightInnerContent"
            };

            this.ipAddressLabel = new CFieldLabel(SR.IPAddress);

            this.ipAddressTextBox = new CTextBox
            {
                MaxLength = 15
            };

            this.ipAddressErrorMessageLabel = new CErrorMessageLabel();

            this.ipAddressPanel.Add(this.ipAddressLabel);
            this.ipAddressPanel.Add(this.ipAddressTextBox);
            this.ipAddressPanel.Add(this.ipAddressErrorMessageLabel);

            this.subnetMaskPanel = new NStackPanel
            {
                UserClass = "ConnectionRightInnerContent"
            };

            this.subnetMaskLabel = new CFieldLabel(SR.SubnetMask);

            // The subnet mask is entered as free text like the IP address. Any format checking
            // happens in the view model, whose error messages reach the error label below through
            // the binding.
            this.subnetMaskTextBox = new CTextBox
            {
                MaxLength = 15
            };

            this.subnetMaskErrorMessageLabel = new CErrorMessageLabel();

            this.subnetMaskPanel.Add(this.subnetMaskLabel);
            this.subnetMaskPanel.Add(this.subnetMaskTextBox);
            this.subnetMaskPanel.Add(this.subnetMaskErrorMessageLabel);

            this.gatewayRouterPanel = new NStackPanel
            {
                UserClass = "ConnectionRightInnerContent"
            };

            this.gatewayRouterLabel = new CFieldLabel(SR.GatewayRouter);

            // Same 15-character limit as the address box. The enabled state follows the
            // Static/DHCP switch, like the other IP fields.
            this.gatewayRouterTextBox = new CTextBox
            {
                MaxLength = 15
            };

            this.gatewayRouterErrorMessageLabel = new CErrorMessageLabel();

            this.gatewayRouterPanel.Add(this.gatewayRouterLabel);
            this.gatewayRouterPanel.Add(this.gatewayRouterTextBox);
            this.gatewayRouterPanel.Add(this.gatewayRouterErrorMessageLabel);

            this.dnsServerPanel = new NStackPanel
            {
                UserClass = "ConnectionRightInnerContent"
            };

            this.dnsServerlabel = new CFieldLabel(SR.DnsServer);

            // The DNS box is bound to CorporateDomainNameServer, so its text and validation
            // message come from that view model property.
            this.dnsServerTextBox = new CTextBox
            {
                MaxLength = 15
            };

            this.dnsServerErrorMessageLabel = new CErrorMessageLabel();

            this.dnsServerPanel.Add(this.dnsServerlabel);
            this.dnsServerPanel.Add(this.dnsServerTextBox);
            this.dnsServerPanel.Add(this.dnsServerErrorMessageLabel);

            // The top-to-bottom order of the right column. The whole column is collapsed together
            // by SwitchConnectionType for IP connections, so its children need no separate
            // visibility handling.
            this.rightPanel.Add(this.ipConfigPanel);
            this.rightPanel.Add(this.ipAddressPanel);
            this.rightPanel.Add(this.subnetMaskPanel);
            this.rightPanel.Add(this.gatewayRouterPanel);
            this.rightPanel.Add(this.dnsServerPanel);

            #endregion

            // The main panel's LeftToRight direction puts the left column first and the right
            // column beside it.
            this.mainPanel.Add(this.leftPanel);
            this.mainPanel.Add(this.rightPanel);
        }
    }
}
