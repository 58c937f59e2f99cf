/*
 * Lets an installer see the default gateway IP address and optionally override it with either an
 * IP address or a domain name, which can be checked with a DNS test. The constructor only builds
 * the widget tree. Bindings to the ConnectionViewModel, the Test DNS command and the change
 * handlers are attached on the first Resume, while the view is marked busy. RadioButton_Changed
 * turns the text boxes and the Test DNS button on or off from the checkbox and radio state.
 * TestDns requests the domain over HTTP with WebClient and reports success or failure in a dialog,
 * with a flag that stops overlapping tests.
 */
using System;
using System.Net;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection
{
    /// <summary>
    /// The gateway control
    /// </summary>
    /// <seealso cref="ControlBase" />
    public class GatewayControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Becomes true on the first Resume, so bindings and event handlers are attached only once
        /// even if the control is resumed again.
        /// </summary>
        private bool dataLoaded;

        /// <summary>
        /// The same view model instance that all bindings and the DNS test read from and write to.
        /// </summary>
        private ConnectionViewModel viewModel;

        /// <summary>
        /// True while a DNS request is pending. The completion handler clears it, and so does the
        /// URI-parse failure path. While it is set, another click does nothing.
        /// </summary>
        private bool isTestingDns;

        private NStackPanel mainPanel;

        private NStackPanel defaultIpAddressPanel;

        private NStackPanel radioGroupPanel;

        private NStackPanel ipAddressPanel;

        private NStackPanel domainNamePanel;

        private NStackPanel domainNamePanelContent;

        /// <summary>
        /// Wraps the domain error label so its visibility can be bound on its own, apart from the
        /// label's message.
        /// </summary>
        private NStackPanel domainErrorMessageContainer;

        private NLabel defaultIpAddressLabel;

        private NLabel ipAddressLabel;

        private CCheckbox overrideGatewayIpCheckBox;

        private NRadioButtonGroup radioButtonGroup;

        private NRadioButton ipAddressRadioButton;

        private NRadioButton domainNameRadioButton;

        private CTextBox ipAddressTextbox;

        private CTextBox domainNameTextBox;

        private CErrorMessageLabel ipAddressErrorLabel;

        private CErrorMessageLabel domainNameErrorLabel;

        private NButton testDnsButton;

        private NPairBox domainPairBox;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayControl"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public GatewayControl(ConnectionViewModel viewModel)
        {
            this.viewModel = viewModel;

            this.InitializeComponents();
        }

        #endregion

        #region Override

        /// <summary>
        /// This is called when this widget is resumed from a window with specific result and/or data
        /// </summary>
        /// <param name="windowResult">The window result.</param>
        /// <param name="data">The data passed from the other window.</param>
        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            // The flag is set before any setup step. If setup fails partway, a later Resume will
            // not repeat it.
            if (!this.dataLoaded)
            {
                this.dataLoaded = true;
                this.View.IsBusy = true;

                this.InitializeBindings();
                this.InitializeCommands();

                // The checkbox is routed to the same handler as the radio buttons, because the
                // enabled state depends on all three.
                this.domainNameRadioButton.Changed += this.RadioButton_Changed;
                this.ipAddressRadioButton.Changed += this.RadioButton_Changed;
                this.overrideGatewayIpCheckBox.Changed += this.RadioButton_Changed;
                // Called directly with null to apply the enabled state for the values present once
                // the bindings are attached. The handler never reads its argument.
                this.RadioButton_Changed(null);

                this.View.IsBusy = false;
            }
        }

        #endregion

        #region Methods

        #region PrivateMethods

        private void InitializeBindings()
        {
            ObjectBindingBuilder<ConnectionViewModel> binder;

            // OverrideGatewayChecked drives three targets: two-way to the checkbox, and one-way to
            // Enabled on each radio button. Unchecking the override therefore also makes the IP
            // and domain choice unavailable.
            binder = this.Binding<ConnectionViewModel, bool?>(this.viewModel, vm => vm.OverrideGatewayChecked);

            binder.On(this.overrideGatewayIpCheckBox, t => t.Checked)
                  .TwoWay(true);


            binder = this.Binding<ConnectionViewModel, bool?>(this.viewModel, vm => vm.OverrideGatewayChecked);

            binder.On(this.ipAddressRadioButton, t => t.Enabled)
                  .OneWay(true);

            binder = this.Binding<ConnectionViewModel, bool?>(this.viewModel, vm => vm.OverrideGatewayChecked);

            binder.On(this.domainNameRadioButton, t => t.Enabled)
                  .OneWay(true);

            // Validation messages for the gateway IP go to the label under the IP text box. The
            // domain binding below works the same way with its own label.
            binder = this.Binding<ConnectionViewModel, string>(this.viewModel, vm => vm.GatewayIpAddress);

            binder.On(this.ipAddressTextbox, t => t.Text)
                  .ErrorMessage(this.ipAddressErrorLabel)
                  .TwoWay(true);

            binder = this.Binding<ConnectionViewModel, string>(this.viewModel, vm => vm.DomainName);

            binder.On(this.domainNameTextBox, t => t.Text)
                  .ErrorMessage(this.domainNameErrorLabel)
                  .TwoWay(true);

            // The choice between IP and domain is bound twice: through the group's SelectedIndex
            // and through each button's Checked property.
            binder = this.Binding<ConnectionViewModel, int>(this.viewModel, vm => vm.SelectedIndexOverrideGatewayIpRadioButton);
            binder.On(this.radioButtonGroup, t => t.SelectedIndex)
                .TwoWay(true);

            binder = this.Binding<ConnectionViewModel, ENVisibility>(this.viewModel, vm => vm.DomainErrorMessageContainerVisibility);
            binder.On(this.domainErrorMessageContainer, t => t.Visibility)
                .OneWay(true);

            // Whether the domain name must be entered is decided by the view model and pushed one
            // way to the text box.
            binder = this.Binding<ConnectionViewModel, bool>(this.viewModel, vm => vm.DomainNameRequired);

            binder.On(this.domainNameTextBox, t => t.Required)
                  .OneWay(true);

            binder = this.Binding<ConnectionViewModel, bool?>(this.viewModel, vm => vm.GatewayIpAddressChecked);

            binder.On(this.ipAddressRadioButton, t => t.Checked)
                  .TwoWay(true);

            binder = this.Binding<ConnectionViewModel, bool?>(this.viewModel, vm => vm.DomainNameChecked);

            binder.On(this.domainNameRadioButton, t => t.Checked)
                  .TwoWay(true);

            // The default gateway address is read-only here and shown in the grey label.
            binder = this.Binding<ConnectionViewModel, string>(this.viewModel, vm => vm.DefaultIpAddress);

            binder.On(this.ipAddressLabel, t => t.Text)
                  .OneWay(true);
        }

        private void InitializeCommands()
        {
            ObjectCommandBuilder<ConnectionViewModel> binder;

            // The async lambda becomes an async void Action, so the click returns before the test
            // finishes. Only isTestingDns keeps repeated clicks from starting parallel tests.
            binder = this.Command(this.viewModel, (vm) => new Action(async () => { await this.TestDns(); }));
            binder.ClickOn(this.testDnsButton, true);
        }

        private async System.Threading.Tasks.Task TestDns()
        {
            if (!this.isTestingDns)
            {
                this.isTestingDns = true;
                // The text is read once from the view model, not from the text box.
                string domainName = this.viewModel.DomainName;

                if (domainName != null && !domainName.Contains("http://"))
                {
                    domainName = "http://" + this.viewModel.DomainName;
                }

                // The completion handler is attached before the download starts, so every outcome,
                // including an HTTP or connection error, reaches it.
                var webClient = new WebClient();
                webClient.DownloadStringCompleted += (sender, e) =>
                {
                    // Any error from the request is reported as a name-resolution failure. Any
                    // completed download counts as DNS OK, whatever content comes back.
                    if (e.Error != null)
                    {
                        ApplicationContext.Current.WindowManager.ShowError(SR.TestDNS, SR.FailureInNameResolution);
                    }
                    else
                    {
                        ApplicationContext.Current.WindowManager.ShowOk(SR.TestDNS, SR.DnsOk);
                    }

                    this.isTestingDns = false;
                };

                try
                {
                    // An absolute URI is required. A null or malformed string throws here, the
                    // catch shows the failure dialog and resets the flag, and no request is sent.
                    var uri = new Uri(domainName, UriKind.Absolute);
                    // Returns at once. The outcome arrives only through DownloadStringCompleted.
                    webClient.DownloadStringAsync(uri);
                }
                catch
                {
                    ApplicationContext.Current.WindowManager.ShowError(SR.TestDNS, SR.FailureInNameResolution);
                    this.isTestingDns = false;
                    return;
                }
            }
        }
        #endregion

        #region PublicMethods

        /// <summary>
        /// Gets the widget.
        /// </summary>
        /// <returns></returns>
        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        /// <summary>
        /// Three cases. With the override unchecked, both text boxes and Test DNS are disabled.
        /// With it checked and the IP radio checked, only the IP text box is enabled. Otherwise the
        /// domain text box and Test DNS are enabled. Because the code compares with "== true", a
        /// null Checked counts as unchecked.
        /// </summary>
        private void RadioButton_Changed(NEventArgs arg)
        {
            if (this.overrideGatewayIpCheckBox.Checked == true)
            {
                if (this.ipAddressRadioButton.Checked == true)
                {
                    this.ipAddressTextbox.Enabled = true;
                    this.domainNameTextBox.Enabled = false;
                    this.testDnsButton.Enabled = false;
                }else
                {
                    this.ipAddressTextbox.Enabled = false;
                    this.domainNameTextBox.Enabled = true;
                    this.testDnsButton.Enabled = true;
                }
            }
            else
            {
                this.ipAddressTextbox.Enabled = false;
                this.domainNameTextBox.Enabled = false;
                this.testDnsButton.Enabled = false;
            }
        }

        /// <summary>
        /// Only builds and nests the widgets. Bindings, commands and handlers are attached later in
        /// Resume, so the values shown here are the widget defaults.
        /// </summary>
        private void InitializeComponents()
        {
            this.mainPanel = new NStackPanel {UserClass = "HardwareConnectionMainContainer"};

            // Default IP address
            this.defaultIpAddressPanel = new NStackPanel {UserClass = "HardwareConnectionDefaultIpAddressContent"};

            this.defaultIpAddressLabel = new NLabel(SR.DefaultIpAddress);

            // Has no text of its own. The DefaultIpAddress binding fills it.
            this.ipAddressLabel = new NLabel {TextFill = new NColorFill(ThemeColors.DarkGrey) };

            this.defaultIpAddressPanel.Add(this.defaultIpAddressLabel);
            this.defaultIpAddressPanel.Add(this.ipAddressLabel);

            // Override gateway IP address
            this.overrideGatewayIpCheckBox = new CCheckbox(SR.OverrideGatewayIpAddress);

            // Radio Group
            this.radioGroupPanel = new NStackPanel { UserClass = "HardwareConnectionIpAddressDomainNameGroup" };

            // Both radio buttons sit inside this group's content, which is what ties them together
            // as one IP-or-domain choice.
            this.radioButtonGroup = new NRadioButtonGroup();

            // Radio Button
            this.ipAddressRadioButton = new NRadioButton(SR.IPAddress);
            this.domainNameRadioButton = new NRadioButton(SR.DomainName);

            // IP Address
            this.ipAddressPanel = new NStackPanel();
            this.ipAddressTextbox = new CTextBox() {UserClass = "HardwareConnectionIpAddress"};
            this.ipAddressErrorLabel = new CErrorMessageLabel();

            this.ipAddressPanel.Add(this.ipAddressRadioButton);
            this.ipAddressPanel.Add(this.ipAddressTextbox);
            this.ipAddressPanel.Add(this.ipAddressErrorLabel);

            // Domain Name
            this.domainNamePanel = new NStackPanel();
            // Runs left to right, so the domain entry with its error text and the Test DNS button
            // sit side by side.
            this.domainNamePanelContent = new NStackPanel { UserClass = "HardwareConnectionDomainNameContent", Direction = ENHVDirection.LeftToRight };
            this.domainNameTextBox = new CTextBox
                {UserClass = "HardwareConnectionDomainNameTextBox", Hint = SR.DomainName};
            this.domainErrorMessageContainer = new NStackPanel();
            this.domainNameErrorLabel = new CErrorMessageLabel();
            this.domainErrorMessageContainer.Add(this.domainNameErrorLabel);

            // Puts the domain text box above its error container so that a message appears
            // directly under the field.
            this.domainPairBox = new NPairBox(this.domainNameTextBox, this.domainErrorMessageContainer, ENPairBoxRelation.Box1AboveBox2);
            
            this.testDnsButton = new NButton(SR.TestDNS) { UserClass = "HardwareConnectionDnsButton" };

            this.domainNamePanelContent.Add(this.domainPairBox);
            this.domainNamePanelContent.Add(this.testDnsButton);

            this.domainNamePanel.Add(this.domainNameRadioButton);
            this.domainNamePanel.Add(this.domainNamePanelContent);


            this.radioGroupPanel.Add(this.ipAddressPanel);
            this.radioGroupPanel.Add(this.domainNamePanel);

            // The group's content is the panel holding both the IP section and the domain section.
            this.radioButtonGroup.Content = this.radioGroupPanel;

            this.mainPanel.Add(this.defaultIpAddressPanel);
            this.mainPanel.Add(this.overrideGatewayIpCheckBox);
            this.mainPanel.Add(this.radioButtonGroup);
        }
        #endregion

        #endregion
    }
}
