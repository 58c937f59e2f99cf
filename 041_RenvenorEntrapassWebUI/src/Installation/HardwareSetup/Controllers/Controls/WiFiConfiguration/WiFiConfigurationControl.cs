/*
 * A settings control for a controller's WiFi link, built as two side-by-side columns. The left
 * column edits the SSID and passphrase, and the right column shows the connection's MAC, protocol,
 * IP, subnet mask, gateway and DNS server in disabled fields. The constructor builds every widget.
 * Created then loads the connection record asynchronously, copies its values onto the shared view
 * model, and only after that wires the two-way bindings, so the widgets start from the loaded
 * values. Saving asks the user to confirm and sets an encryption flag on the controller model
 * before calling the view model's SaveAsync.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.WiFiConfiguration
{
    /// <summary>
    /// Represents a WiFi Details <see cref="ControlBase"/>
    /// </summary>
    public class WiFiConfigurationControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Shared state for the whole control: ControllerModel holds SSID, PassPhrase and
        /// ShouldEncrypt, while the view model's own properties hold the connection details shown
        /// on the right.
        /// </summary>
        private readonly ControllerViewModel viewModel;
        private CStackPanel mainLayoutPanel;
        private NPairBox ssidBox;
        private NLabel ssidFieldLabel;
        private CTextBox ssidTextBox;
        private CErrorMessageLabel ssidErrorLabel;
        private NPairBox passwordBox1;
        private NLabel passwordFieldLabel;
        private CTextBox passwordTextBox;
        private CErrorMessageLabel passwordErrorLabel;
        private NButton WiFiConnect;
        private NStackPanel mainPanel;
        private NStackPanel dnsServerPanel;
        private NStackPanel protocolPanel;
        private NStackPanel macPanel;
        private NStackPanel ipAddressPanel;
        private NStackPanel subnetMaskPanel;
        private NStackPanel gatewayRouterPanel;
        private CFieldLabel protocolLabel;
        private CFieldLabel dnsServerlabel;
        private CFieldLabel gatewayRouterLabel;
        private CFieldLabel subnetMaskLabel;
        private CFieldLabel ipAddressLabel;
        private CH4Label WiFiConfiguration;
        private CH4Label ConnectionDetails;
        private CFieldLabel macLabel;
        private NLabel macMaskedTextBoxSecondPartLabel;
        private CSwitchButton protocolSwitch;
        private CTextBox dnsServerTextBox;
        private CTextBox gatewayRouterTextBox;
        private CTextBox subnetMaskTextBox;
        private CTextBox ipAddressTextBox;
        private CErrorMessageLabel dnsServerErrorMessageLabel;
        private CErrorMessageLabel gatewayRouterErrorMessageLabel;
        private CErrorMessageLabel subnetMaskErrorMessageLabel;
        private CErrorMessageLabel ipAddressErrorMessageLabel;
        private CErrorMessageLabel macErrorMessageLabel;
        private CMaskedTextBox macMaskedTextBox;
        private NPairBox macMaskedTextBoxPairBox;
        private CImageButton eyesymbol;
        /// <summary>
        /// Starts false, which matches the '*' mask the password box is created with; the eye
        /// button flips it on each click.
        /// </summary>
        private bool isPasswordVisible;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WiFiConfigurationControl"/> class
        /// </summary>
        public WiFiConfigurationControl(ControllerViewModel model)
        {
            viewModel = model;
            // Every widget field is created here, and SetBindings dereferences those fields when
            // it runs.
            InitializeComponents();
        }

        #endregion

        #region ControlBase overrides

        /// <inheritdoc />
        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            View.IsBusy = true;
            View.IsBusy = false;
        }

        /// <inheritdoc />
        public override async void Created()
        {
            base.Created();
            try
            {
                // Load the details 
                var connectionModel = await ApplicationContext.Current.ConnectionService.GetAsync(viewModel.ControllerFieldModel.ConnectionId, CancellationToken);
                // When the service returns null, the view model keeps whatever values it already
                // had, and the bindings are still set below.
                if (connectionModel != null)
                {
                    // Keeps only the last three octets of the MAC. Example: "00-11-22-33-44-55"
                    // (17 characters) gives "33-44-55", starting at index 9 and 8 characters long,
                    // which fits the "AA-AA-AA" mask. A missing or shorter MacAddress shows empty.
                    viewModel.MacAddress = connectionModel.MacAddress?.Length >= 17 ? connectionModel.MacAddress.Substring(9,8) : string.Empty;
                    // protocolSwitch is bound to ProtocolChecked rather than to this property.
                    viewModel.Protocol = connectionModel.Protocol;
                    viewModel.IpAddress = connectionModel.IpAddress;
                    viewModel.SubnetMask = connectionModel.SubnetMask;
                    viewModel.GatewayRouter = connectionModel.GatewayRouter;
                    viewModel.CorporateDomainNameServer = connectionModel.CorporateDomainNameServer;
                }

                // Bindings are created after the values are copied, so the first push into the
                // widgets already shows the loaded connection. On cancellation this line is
                // skipped and no binding is created.
                SetBindings();
            }
            catch (OperationCanceledException)
            {
                // do not process this one.
            }
            finally
            {
                // Runs after both success and cancellation, so the busy state never stays set from
                // this load.
                IsBusy = false;
            }

        }

        //Bindings
        private void SetBindings()
        {
            // SSID and passphrase bind to ControllerModel, not to the view model itself. Typing
            // therefore updates the same SSID and PassPhrase values that ConnectButton_Click
            // checks and SaveAsync sends.
            Binding(viewModel.ControllerModel, m => m.SSID)
               .On(ssidTextBox, t => t.Text)
               .ErrorMessage(ssidErrorLabel)
               .TwoWay();

            Binding(viewModel.ControllerModel, m => m.PassPhrase)
               .On(passwordTextBox, t => t.Text)
               .ErrorMessage(passwordErrorLabel)
               .TwoWay();

            // Mac Address
            Binding(viewModel, vm => vm.MacAddress)
                .On(macMaskedTextBox, t => t.Text)
                .ErrorMessage(macErrorMessageLabel)
                .ErrorAssociation(macLabel)
                .TwoWay();

            // Protocol 
            Binding(viewModel, vm => vm.ProtocolChecked)
                .On(protocolSwitch, t => t.Checked)
                .TwoWay();

            // IP address
            Binding(viewModel, vm => vm.IpAddress)
                .On(ipAddressTextBox, t => t.Text)
                .ErrorMessage(ipAddressErrorMessageLabel)
                .ErrorAssociation(ipAddressLabel)
                .TwoWay();

            // Subnet Mask
            Binding(viewModel, vm => vm.SubnetMask)
                .On(subnetMaskTextBox, t => t.Text)
                .ErrorMessage(subnetMaskErrorMessageLabel)
                .ErrorAssociation(subnetMaskLabel)
                .TwoWay();

            // Gateway Router 
            Binding(viewModel, vm => vm.GatewayRouter)
                .On(gatewayRouterTextBox, t => t.Text)
                .ErrorMessage(gatewayRouterErrorMessageLabel)
                .ErrorAssociation(gatewayRouterLabel)
                .TwoWay();

            // Dns Server
            Binding(viewModel, vm => vm.CorporateDomainNameServer)
                .On(dnsServerTextBox, t => t.Text)
                .ErrorMessage(dnsServerErrorMessageLabel)
                .ErrorAssociation(dnsServerlabel)
                .TwoWay();
        }

        /// <inheritdoc />
        public override NWidget GetWidget()
        {
            // The root panel built in InitializeComponents.
            return mainLayoutPanel;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Initializes the commands
        /// </summary>
        private void InitializeCommands()
        {
            // Connect
            this.Command(viewModel, m =>
                {
                    // The command factory returns an async delegate, so the save runs without
                    // blocking the click handler. It is tied to WiFiConnect with a
                    // ControllerValidator attached.
                    return async () =>
                    {
                        await ConnectButton_Click();
                    };
                })
               .ClickOn(WiFiConnect)
               .Validate(new ControllerValidator());
        }

        private async Task ConnectButton_Click()
        {
            // If either the SSID or the passphrase is null or empty, the method returns without
            // any message or save.
            if (!string.IsNullOrEmpty(viewModel.ControllerModel.SSID) && !string.IsNullOrEmpty(viewModel.ControllerModel.PassPhrase))
            {
                // The SSID-change warning and the "do you want to continue" text are joined with a
                // newline into one dialog body.
                NativeWindowViewModel warningWindow = ApplicationContext.Current.WindowManager.ShowOkCancelConfirmation(null, SR.Warning, SR.AreYouSureToChangeWiFi + "\n" + SR.DoYouWantToContinue, true);

                try
                {
                    // Only OK proceeds. Cancel or any other result leaves the controller
                    // unchanged.
                    if (warningWindow.WindowResult == ENWindowResult.OK)
                    {
                        var controllerView = View as ControllerView;
                        if (controllerView != null)
                        {
                            // The first save made through this view sends ShouldEncrypt = true and
                            // clears the view's flag, so every later save from the same view sends
                            // false. If View is not a ControllerView, ShouldEncrypt keeps its
                            // current value.
                            if (controllerView.IsFirstTimeCall ==true)
                            {
                                viewModel.ControllerModel.ShouldEncrypt = true;
                                controllerView.IsFirstTimeCall =false;
                            }
                            else
                            {
                                viewModel.ControllerModel.ShouldEncrypt = false;
                            }
                            
                        }
                        // Sends the bound ControllerModel values, including SSID, PassPhrase and
                        // ShouldEncrypt, to the server.
                        await viewModel.SaveAsync(CancellationToken);
                    }
                }
                catch (SmartServiceExceptionBase exception)
                {
                    // Only SmartServiceExceptionBase is turned into an error dialog; other
                    // exceptions from the save are not caught here.
                    ApplicationContext.Current.WindowManager.ShowError(SR.Error, exception.Message);
                }
            }
        }
        #endregion

        private void InitializeComponents()
        {
            // The "Separator" user class is set in the initializer, then the title class is added
            // to it, so the label carries both styles. The same pattern is used for the right
            // column's title.
            WiFiConfiguration = new CH4Label(SR.WiFiConfiguration)
            {
                UserClass = "Separator"
            };
            WiFiConfiguration.AddUserClass("ControllerConfigTitle");

            #region SSID and Password settings

            ssidFieldLabel = new NLabel(SR.SSID);
            // 32 matches the IEEE 802.11 SSID limit of 32 octets. The fixed 340 width keeps the
            // box from stretching with the column.
            ssidTextBox = new CTextBox
            {
                Hint = SR.SSID,
                MaxLength = 32,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                TextAlign = ENTextHorzAlign.Left,
                MinWidth = 340,
                MaxWidth = 340
            };
            ssidErrorLabel = new CErrorMessageLabel
            {
                TextAlignment = ENContentAlignment.MiddleLeft,
            };
            // Label above text box (vertical relation) with side margins of 15.
            ssidBox = new NPairBox(ssidFieldLabel, ssidTextBox, ENPairBoxRelation.Vertical)
            {
                UserClass = "SystemForm",
                Margins = new NMargins(15, 0, 15, 0)
            };

            passwordFieldLabel = new NLabel(SR.Password);
            
            // 64 matches the longest WPA passphrase form (64 hex digits). The box is narrower than
            // the 340-wide SSID box, and the eye button sits to its right in the same row.
            passwordTextBox = new CTextBox
            {
                Hint = SR.Password,
                PasswordChar = '*',
                MaxLength = 64,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                TextAlign = ENTextHorzAlign.Left,
                MinWidth = 312.5,
                MaxWidth = 312.5
            };
            
            // The right margin is 2 instead of 15 so the eye button sits close to the password
            // field.
            passwordBox1 = new NPairBox(passwordFieldLabel, passwordTextBox, ENPairBoxRelation.Vertical)
            {
                UserClass = "SystemForm",
                Margins = new NMargins(15, 0, 2, 0)
            };
            passwordErrorLabel = new CErrorMessageLabel
            {
                TextAlignment = ENContentAlignment.MiddleLeft,
            };

            // NoWrap keeps the Connect caption on one line.
            WiFiConnect = new NButton
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Margins = new NMargins(15, 5, 15, 0),
                Content = new NLabel(SR.Connect) { TextWrapMode = ENTextWrapMode.NoWrap }
            };

            // The same image is used for the normal and inverse states, so the icon looks the same
            // whether the password is shown or hidden.
            eyesymbol = new CImageButton(CResources.Image_Various_eye_open_inverse_small_png)
            {
                InverseImage = CResources.Image_Various_eye_open_inverse_small_png,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Margins = new NMargins(0, 25, 15, 0)
            };

            // Each click flips the flag and sets the mask to match: '\0' shows the typed
            // characters and '*' hides them. Two clicks return to the masked state.
            eyesymbol.Click += (NEventArgs args) =>
            {
                isPasswordVisible = !isPasswordVisible; // Toggle password visibility

                if (isPasswordVisible)
                {
                    passwordTextBox.PasswordChar = '\0';
                }
                else
                {
                    passwordTextBox.PasswordChar = '*';
                }
            };

            // A left-to-right row that holds the password pair box and then the eye button.
            NStackPanel passwordBox = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight
            };
            passwordBox.Add(passwordBox1);
            passwordBox.Add(eyesymbol);

            // The bottom margin of 200 reserves empty space beneath the form in the left column.
            mainPanel = new NStackPanel
            {
                UserClass = "ConnectionLeftContent",
                Direction = ENHVDirection.TopToBottom,
                Margins = new NMargins(0, 0, 0, 200)
            };

            // The add order fixes the vertical order: title, SSID field, its error line, password
            // row, then the password error line.
            mainPanel.Add(this.WiFiConfiguration);
            mainPanel.Add(ssidBox);
            mainPanel.Add((ssidErrorLabel));
            mainPanel.Add(passwordBox);
            mainPanel.Add(passwordErrorLabel);
            mainPanel.AddUserClass("ControllerConfigControlStackLighterGreyBack");
            mainPanel.AddUserClass("ControllerConfigControlStack30Padding");

            #endregion


            // The right column. Its left margin of 46 separates it from the WiFi form.
            NStackPanel conInfoPanel = new NStackPanel
            {
                UserClass = "ConnectionRightContent",
                Direction = ENHVDirection.TopToBottom,
                Margins = new NMargins(46, 30, 0, 0)
            };

            ConnectionDetails = new CH4Label(SR.ConnectionInformation)
            {
                UserClass = "Separator"
            };
            ConnectionDetails.AddUserClass("ControllerConfigTitle");

            macPanel = new NStackPanel
            {
                UserClass = "ConnectionLeftInnerContent",
                Margins = new NMargins(15, 0, 15, 0)
            };
            macLabel = new CFieldLabel(SR.MACAdress);
            macErrorMessageLabel = new CErrorMessageLabel();

            // The "AA-AA-AA" mask holds exactly the 8-character tail set in Created, for example
            // "33-44-55". Because the box is disabled, the MAC is display-only here, and Required
            // still makes an empty value a validation error.
            macMaskedTextBox = new CMaskedTextBox
            {
                UserClass = "ConnectionMacMaskedTextBox",
                TextAlign = ENTextHorzAlign.Center,
                Mask = "AA-AA-AA",
                Required = true,
                Enabled = false
            };

            //The beginning of the controller mac address, which is the same for every controller
            macMaskedTextBoxSecondPartLabel = new NLabel(ApplicationContext.Current.ServerSettings.BeginningMacAddress)
            {
                UserClass = "Hint"
            };

            // In a horizontal pair box the first child comes first, so the masked box is on the
            // left and the server-provided label follows it with 5 units of spacing.
            macMaskedTextBoxPairBox = new NPairBox(macMaskedTextBox, macMaskedTextBoxSecondPartLabel, ENPairBoxRelation.Horizontal)
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Spacing = 5
            };

            macPanel.Add(macLabel);
            macPanel.Add(macMaskedTextBoxPairBox);
            macPanel.Add(macErrorMessageLabel);

            protocolPanel = new NStackPanel()
            {
                Margins = new NMargins(15, 0, 15, 0)
            };
            protocolLabel = new CFieldLabel(SR.Protocol);
            // Takes two captions, UDP and TCP. It is disabled, so the protocol can only be viewed.
            protocolSwitch = new CSwitchButton(SR.UDP, SR.TCP)
            {
                UserClass = "ConnectionProtocolSwitch",
                Enabled = false
            };
            protocolPanel.Add(protocolLabel);
            protocolPanel.Add(protocolSwitch);

            ipAddressPanel = new NStackPanel
            {
                UserClass = "ConnectionRightInnerContent",
                Margins = new NMargins(15, 0, 15, 0)
            };

            ipAddressLabel = new CFieldLabel(SR.IPAddress);
            ipAddressTextBox = new CTextBox
            {
                MaxLength = 15,
                Enabled = false
            };
            ipAddressErrorMessageLabel = new CErrorMessageLabel();
            ipAddressPanel.Add(ipAddressLabel);
            ipAddressPanel.Add(ipAddressTextBox);
            ipAddressPanel.Add(ipAddressErrorMessageLabel);

            subnetMaskPanel = new NStackPanel
            {
                UserClass = "ConnectionRightInnerContent",
                Margins = new NMargins(15, 0, 15, 0)
            };
            // Same label, box and error line layout as the IP address panel.
            subnetMaskLabel = new CFieldLabel(SR.SubnetMask);
            subnetMaskTextBox = new CTextBox
            {
                MaxLength = 15,
                Enabled = false
            };
            subnetMaskErrorMessageLabel = new CErrorMessageLabel();
            subnetMaskPanel.Add(subnetMaskLabel);
            subnetMaskPanel.Add(subnetMaskTextBox);
            subnetMaskPanel.Add(subnetMaskErrorMessageLabel);

            gatewayRouterPanel = new NStackPanel
            {
                UserClass = "ConnectionRightInnerContent",
                Margins = new NMargins(15, 0, 15, 0)
            };
            // Same label, box and error line layout as the IP address panel.
            gatewayRouterLabel = new CFieldLabel(SR.GatewayRouter);
            gatewayRouterTextBox = new CTextBox
            {
                MaxLength = 15,
                Enabled = false
            };
            gatewayRouterErrorMessageLabel = new CErrorMessageLabel();
            gatewayRouterPanel.Add(gatewayRouterLabel);
            gatewayRouterPanel.Add(gatewayRouterTextBox);
            gatewayRouterPanel.Add(gatewayRouterErrorMessageLabel);

            dnsServerPanel = new NStackPanel
            {
                UserClass = "ConnectionRightInnerContent",
                Margins = new NMargins(15, 0, 15, 0)
            };
            // Same label, box and error line layout as the IP address panel.
            dnsServerlabel = new CFieldLabel(SR.DnsServer);
            dnsServerTextBox = new CTextBox
            {
                MaxLength = 15,
                Enabled = false
            };
            dnsServerErrorMessageLabel = new CErrorMessageLabel();
            dnsServerPanel.Add(dnsServerlabel);
            dnsServerPanel.Add(dnsServerTextBox);
            dnsServerPanel.Add(dnsServerErrorMessageLabel);

            // Top-to-bottom order of the right column: title, MAC, protocol, IP, subnet mask,
            // gateway, DNS.
            conInfoPanel.Add(ConnectionDetails);
            conInfoPanel.Add(macPanel);
            conInfoPanel.Add(protocolPanel);
            conInfoPanel.Add(ipAddressPanel);
            conInfoPanel.Add(subnetMaskPanel);
            conInfoPanel.Add(gatewayRouterPanel);
            conInfoPanel.Add(dnsServerPanel);

            // Places the WiFi form and the connection details side by side.
            NStackPanel horizontalPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight
            };
            horizontalPanel.Add(mainPanel);
            horizontalPanel.Add(conInfoPanel);

            //Attach all controls to the stack panel
            mainLayoutPanel = new CStackPanel();
            // The single child of the root panel that GetWidget returns.
            mainLayoutPanel.Add(horizontalPanel);
        }
    }
}
