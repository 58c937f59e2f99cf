/*
 * Builds the controller enrollment card. On it the user picks a gateway and then either picks an
 * existing site and connection or names new ones. The card also shows the serial number and MAC
 * address as read-only text and has a billing ZIP/postal code field. The constructor loads its
 * arguments into a ControllerConfigurationControlViewModel, creates every widget and then binds
 * the widgets to that view model. Created loads the view model asynchronously and then fills the
 * gateway, site and connection combo boxes from its lists. From then on, view model flags decide
 * which rows are visible or enabled, and indices and typed names flow back two-way. A change of
 * SelectedGatewayId refills the connection list, filtered to that gateway.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Enrollments
{
    /// <summary>
    /// The whole widget tree hangs from mainLayout, which GetWidget hands to the host.
    /// </summary>
    public class ControllerConfigurationControl : ControlBase
    {
        //Necessary widgets:
        private NStackPanel mainLayout;

        /* RadioButtonGroup Lines*/
        private NStackPanel radioGroupGrid;
        /// <summary>
        /// Each pair box stacks a caption or radio button (Box1) above its input (Box2). The four
        /// radio-row boxes sit inside radioGroupGrid. The OnlyOption and SingleOption boxes are
        /// standalone rows, and each has its own visibility flag in the view model.
        /// </summary>
        private NPairBox gatewayBox;
        private NPairBox selectSiteBox;
        private NPairBox selectConnectionBox;
        private NPairBox createSiteBox;
        private NPairBox createConnectionBox;
        private NPairBox serialNumberBox;
        private NPairBox macAddressBox;
        private NPairBox billingZipPostalCodeBox;
        private NPairBox createSiteOnlyOptionBox;
        private NPairBox createConnectionOnlyOptionBox;
        private NPairBox connectionComboBoxSingleOptionBox;

        /* Pairbox 2s*/
        private NStackPanel serialMacPanel;
        /// <summary>
        /// Vertical stacks that put an input above its error label inside a pair box's Box2.
        /// </summary>
        private NStackPanel selectSiteBox2Panel;
        private NStackPanel selectConnectionBox2Panel;
        private NStackPanel billingZipPostalCodeBox2Panel;

        /*Widgets inside pair boxes*/

        private NLabel gatewayLabel;
        /// <summary>
        /// Filled from ViewModel.Gateways only after initialization completes. Its SelectedIndex is
        /// bound two-way to SelectedGatewayIndex.
        /// </summary>
        private CComboBox gatewayDropDown;

        private NRadioButtonGroup controllerRadioButtonGroup;

        private NRadioButton selectSiteRadioButton;
        private NLabel selectSiteLabel;
        /// <summary>
        /// Enabled only while SelectSiteRadioButtonChecked is true. Its items come from
        /// ViewModel.Sites.
        /// </summary>
        private CComboBox selectSiteDropDown;

        private NRadioButton selectConnectionRadioButton;
        private NLabel selectConnectionLabel;
        /// <summary>
        /// Cleared and refilled by the converter bound to SelectedGatewayId in InitializeBindings,
        /// so its items always follow the current gateway.
        /// </summary>
        private CComboBox selectConnectionDropDown;
        private NRadioButton createSiteRadioButton;
        /// <summary>
        /// The radio row and the single-option row each have their own site naming control. Both
        /// bind two-way to SiteDescription1 and SiteDescription2, so text typed in one shows up in
        /// the other.
        /// </summary>
        private NamingControl createSiteNamingControl;
        private NamingControl createSiteOnlyOptionNamingControl;
        private NRadioButton createConnectionRadioButton;

        /// <summary>
        /// Paired with createConnectionOnlyOptionNamingControl through the shared
        /// ConnectionDescription1 and ConnectionDescription2 bindings.
        /// </summary>
        private NamingControl createConnectionNamingControl;

        private NamingControl createConnectionOnlyOptionNamingControl;

        private NLabel createSiteLabel;
        private NLabel createConnectionLabel;
        private NLabel connectionOnlyOptionLabel;

        /// <summary>
        /// Gets only MasterConnectionName, never the filtered connection list.
        /// </summary>
        private CComboBox connectionOnlyOptionComboBox;
        private NLabel serialNumberLabel;
        /// <summary>
        /// Value labels are disabled and only display view model text through one-way bindings.
        /// </summary>
        private NLabel serialNumberValueLabel;
        private NLabel macAddressLabel;
        private NLabel macAddressValueLabel;
        private NLabel billingZipPostalCodeLabel;
        private CTextBox billingZipPostalCodeTextBox;

        /// <summary>
        /// These labels show the validation messages of the bindings that name them in
        /// InitializeBindings.
        /// </summary>
        private CErrorMessageLabel billingZipPostalCodeErrorMessageLabel;
        private CErrorMessageLabel selectSiteErrorMessageLabel;
        private CErrorMessageLabel selectConnectionErrorMessageLabel;

        /// <summary>
        /// Every argument is optional. With no arguments the view model gets null identifiers and a
        /// recommended gateway id of 0.
        /// </summary>
        public ControllerConfigurationControl(string macAddress = null, string serialNumber = null, string masterConnectionName = null, int recommendedGSI = 0)
        {
            ViewModel = new ControllerConfigurationControlViewModel();
            ViewModel.MACAddress = macAddress;
            ViewModel.SerialNumber = serialNumber;
            ViewModel.MasterConnectionName = masterConnectionName;
            ViewModel.RecommendedGatewayId = recommendedGSI;

            // Widgets must exist before binding, because InitializeBindings reads fields such as
            // gatewayDropDown and selectSiteRadioButton.Content, which are still null until
            // InitializeComponents assigns them.
            InitializeComponents();
            InitializeBindings();
        }

        public ControllerConfigurationControlViewModel ViewModel { get; set; }
        
        /// <summary>
        /// Runs after the control is created. The view stays busy while the view model loads its
        /// gateways, sites and connections.
        /// </summary>
        public override async void Created()
        {
            base.Created();

            // Marks the view busy until loading and combo filling are done.
            View.IsBusy = true;

            try
            {
                // The continuation runs InitializeComboboxes once the initialization task has
                // completed. Items are added only after the view model lists exist, so the combo
                // boxes are not left empty.
                await ViewModel.InitializeAsync(CancellationToken)
                               .ContinueWith(t => { //Needs to run when initialization task finishes,
                                                    // so comboboxes are not empty on first start-up
                                   InitializeComboboxes();
                               });
            }
			catch (System.OperationCanceledException)
            {
                //Parent Control has Died, so kill Initialize (Nothing matters anymore, just skip it all and return
            }

            // Reached after normal completion and after the cancellation catch, so the busy state
            // is cleared on both paths.
            View.IsBusy = false;
        }

        public override NWidget GetWidget()
        {
            return mainLayout;
        }

        /// <summary>
        /// Local helpers gather the repeated setup for each binding kind. The calls after them wire
        /// every widget to its view model property.
        /// </summary>
        public void InitializeBindings()
        {
            // Binds a text box's Text to a string property. It adds error association and an error
            // message label only when they are given, and it picks two-way or one-way from the
            // flag.
            void BindTextBoxToViewModel(Expression<Func<ControllerConfigurationControlViewModel, string>> property,
                                        CTextBox textbox,
                                        NWidget errorAssociation,
                                        CErrorMessageLabel errorMessage,
                                        bool twoWay)
            {
                var textBinding = Binding(ViewModel, property).On(textbox, t => t.Text);
                
                // Passing null skips this part, which is how the secondary-language boxes get
                // bindings without validation display.
                if (errorAssociation != null)
                {
                    textBinding.ErrorAssociation(errorAssociation);
                }

                if (errorMessage != null)
                {
                    textBinding.ErrorMessage(errorMessage);
                }

                if (twoWay)
                {
                    textBinding.TwoWay();
                }
                else
                {
                    textBinding.OneWay();
                }
            }

            // Binds a combo box's SelectedIndex to an int property, always two-way, so user
            // choices reach the view model and view model changes move the selection.
            void BindIndexToDropDown(Expression<Func<ControllerConfigurationControlViewModel, int>> property,
                                     NComboBox comboBox,
                                     NWidget errorAssociation,
                                     CErrorMessageLabel errorMessage)
            {
                var comboBinding = Binding(ViewModel, property).On(comboBox, d => d.SelectedIndex);

                if (errorAssociation != null)
                {
                    comboBinding.ErrorAssociation(errorAssociation);
                }

                if (errorMessage != null)
                {
                    comboBinding.ErrorMessage(errorMessage);
                }

                comboBinding.TwoWay();
            }

            // One-way only: the view model decides whether the widget is enabled, and the widget
            // never writes back.
            void BindEnabledToViewModel(Expression<Func<ControllerConfigurationControlViewModel, bool>> property,
                                        NWidget widget)
            {
                Binding(ViewModel, property).On(widget, w => w.Enabled).OneWay();
            }

            // Maps a bool flag to the panel's Visibility through BooleanToENVisibilityConverter,
            // one-way.
            void BindWidgetCollapseToViewModel(Expression<Func<ControllerConfigurationControlViewModel, bool>> property,
                                               NWidget panel)
            {
                Binding(ViewModel, property).On(panel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
            }

            // The gateway selection shows no validation.
            BindIndexToDropDown(m => m.SelectedGatewayIndex, gatewayDropDown, null, null);
            // Validation errors on the site and connection selections are tied to their radio
            // button's content and shown in the error label under each drop-down.
            BindIndexToDropDown(m => m.SelectedSiteIndex, selectSiteDropDown, selectSiteRadioButton.Content, selectSiteErrorMessageLabel);
            BindIndexToDropDown(m => m.SelectedConnectionIndex, selectConnectionDropDown, selectConnectionRadioButton.Content, selectConnectionErrorMessageLabel);

            // The primary names show their errors under the naming control and on the radio
            // button. The secondary names are bound without validation display.
            BindTextBoxToViewModel(m => m.SiteDescription1, createSiteNamingControl.PrimaryLanguage, createSiteRadioButton.Content, createSiteNamingControl.PrimaryLanguageErrorMessageLabel, true);
            BindTextBoxToViewModel(m => m.SiteDescription2, createSiteNamingControl.SecondaryLanguage, null, null, true);
            BindTextBoxToViewModel(m => m.ConnectionDescription1, createConnectionNamingControl.PrimaryLanguage, createConnectionRadioButton.Content, createConnectionNamingControl.PrimaryLanguageErrorMessageLabel, true);
            BindTextBoxToViewModel(m => m.ConnectionDescription2, createConnectionNamingControl.SecondaryLanguage, null, null, true);

            // The same four properties are bound again to the single-option naming controls, and
            // here errors are tied to the plain labels.
            BindTextBoxToViewModel(m => m.SiteDescription1, createSiteOnlyOptionNamingControl.PrimaryLanguage, createSiteLabel, createSiteOnlyOptionNamingControl.PrimaryLanguageErrorMessageLabel, true);
            BindTextBoxToViewModel(m => m.SiteDescription2, createSiteOnlyOptionNamingControl.SecondaryLanguage, null, null, true);
            BindTextBoxToViewModel(m => m.ConnectionDescription1, createConnectionOnlyOptionNamingControl.PrimaryLanguage, createConnectionLabel, createConnectionOnlyOptionNamingControl.PrimaryLanguageErrorMessageLabel, true);
            BindTextBoxToViewModel(m => m.ConnectionDescription2, createConnectionOnlyOptionNamingControl.SecondaryLanguage, null, null, true);

            // Required and limited to 40 characters by the text box set up in
            // InitializeComponents. Errors show under the box and on its label.
            BindTextBoxToViewModel(m => m.BillingZipPostalCode, billingZipPostalCodeTextBox, billingZipPostalCodeLabel, billingZipPostalCodeErrorMessageLabel, true);

            // The radio group's selection is kept in SelectedRadioButtonIndex in both directions.
            Binding(ViewModel, m => m.SelectedRadioButtonIndex).On(controllerRadioButtonGroup, w => w.SelectedIndex).TwoWay();
            Binding(ViewModel, m => m.SerialNumber).On(serialNumberValueLabel, w => w.Text).OneWay();
            Binding(ViewModel, m => m.MACAddress).On(macAddressValueLabel, w => w.Text).OneWay();
            // These four bindings call neither OneWay nor TwoWay, so they use the binding
            // builder's default direction. selectSiteBox, selectConnectionBox, createSiteBox and
            // createConnectionBox also get a second visibility binding further down.
            Binding(ViewModel, m => m.EnrollmentDisplaySite).On(selectSiteBox, w => w.Visibility).Converter(new BooleanToENVisibilityConverter());
            Binding(ViewModel, m => m.EnrollmentDisplaySite).On(createSiteBox, w => w.Visibility).Converter(new BooleanToENVisibilityConverter());
            Binding(ViewModel, m => m.EnrollmentDisplayConnection).On(selectConnectionBox, w => w.Visibility).Converter(new BooleanToENVisibilityConverter());
            Binding(ViewModel, m => m.EnrollmentDisplayConnection).On(createConnectionBox, w => w.Visibility).Converter(new BooleanToENVisibilityConverter());
            // The converter is used for its side effects. Each time SelectedGatewayId changes, it
            // clears the non-default items, refills the list from InitializeConnectionsComboBox
            // and returns the drop-down's current Enabled, so the enabled state is left as it was.
            Binding(ViewModel, m => m.SelectedGatewayId).On(selectConnectionDropDown, w => w.Enabled).Converter(new FuncConverter<bool>(() =>
            {
                selectConnectionDropDown.ClearNonDefaultItems();
                InitializeConnectionsComboBox();
                return selectConnectionDropDown.Enabled;
            })).OneWay();

            // Each input is enabled only while its matching radio button is checked, as reported
            // by the view model.
            BindEnabledToViewModel(m => m.CreateSiteRadioButtonChecked, createSiteNamingControl);
            BindEnabledToViewModel(m => m.SelectSiteRadioButtonChecked, selectSiteDropDown);
            BindEnabledToViewModel(m => m.CreateConnectionRadioButtonChecked, createConnectionNamingControl);
            BindEnabledToViewModel(m => m.SelectConnectionRadioButtonChecked, selectConnectionDropDown);

            // These flags decide whether the radio group layout or the standalone single-option
            // rows are displayed.
            BindWidgetCollapseToViewModel(m => m.DisplayRadioButtonGrid, radioGroupGrid);
            BindWidgetCollapseToViewModel(m => m.DisplaySelectSiteRadioRow, selectSiteBox);
            BindWidgetCollapseToViewModel(m => m.DisplaySelectConnectionRadioRow, selectConnectionBox);
            BindWidgetCollapseToViewModel(m => m.DisplayCreateSiteRadioRow, createSiteBox);
            BindWidgetCollapseToViewModel(m => m.DisplayCreateConnectionRadioRow, createConnectionBox);

            BindWidgetCollapseToViewModel(m => m.DisplayCreateSiteSingleRow, createSiteOnlyOptionBox);
            BindWidgetCollapseToViewModel(m => m.DisplayCreateConnectionSingleRow, createConnectionOnlyOptionBox);
            BindWidgetCollapseToViewModel(m => m.DisplaySelectConnectionSingleRow, connectionComboBoxSingleOptionBox);

            // The billing ZIP/postal code row is shown or hidden by the view model's Hattrix flag.
            BindWidgetCollapseToViewModel(m => m.Hattrix, billingZipPostalCodeBox);
        }

        /// <summary>
        /// Initialize all widgets
        /// </summary>
        private void InitializeComponents()
        {
            //PairBoxes - Arranged by Appearance TOP to BOTTOM, Not necessarily alphabetical
            mainLayout = new NStackPanel { UserClass = "EnrollmentWizardCardContent", VerticalSpacing = 20 };

            // All pair boxes stack Box1 above Box2. The 5 and 10 spacing user classes give the
            // different gaps between caption and input.
            gatewayBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "EnrollmentWizardCardPairBox5Spacing" };
            selectSiteBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "EnrollmentWizardCardPairBox10Spacing" };
            selectConnectionBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "EnrollmentWizardCardPairBox10Spacing" };
            createSiteBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "EnrollmentWizardCardPairBox10Spacing" };
            createConnectionBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "EnrollmentWizardCardPairBox10Spacing" };
            serialNumberBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "EnrollmentWizardCardPairBox10Spacing" };
            macAddressBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "EnrollmentWizardCardPairBox10Spacing" };
            billingZipPostalCodeBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "EnrollmentWizardCardPairBox5Spacing" };
            createSiteOnlyOptionBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "EnrollmentWizardCardPairBox5Spacing" };
            createConnectionOnlyOptionBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "EnrollmentWizardCardPairBox5Spacing" };
            // Starts disabled, so the single existing-connection row shows its one master
            // connection name without allowing a change.
            connectionComboBoxSingleOptionBox = new NPairBox { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, Enabled = false, UserClass = "EnrollmentWizardCardPairBox5Spacing" };

            //PairBox 2 Stacklayouts
            serialMacPanel = new NStackPanel { HorizontalSpacing = 90, Direction = ENHVDirection.LeftToRight };
            // Holds the four radio rows. It becomes the content of controllerRadioButtonGroup
            // further down.
            radioGroupGrid = new NStackPanel { UserClass = "EnrollmentWizardCardRadioGroupGrid", VerticalSpacing = 25 };

            radioGroupGrid.Add(selectSiteBox);
            radioGroupGrid.Add(selectConnectionBox);
            radioGroupGrid.Add(createSiteBox);
            radioGroupGrid.Add(createConnectionBox);

            //Form Widgets - Arranged by Appearance TOP to BOTTOM, Not necessarily alphabetical
            gatewayLabel = new NLabel(SR.Gateway);
            // Fills the card width. Items are added later from ViewModel.Gateways.
            gatewayDropDown = new CComboBox { HorizontalPlacement = ENHorizontalPlacement.Fill };

            gatewayBox.Box1 = gatewayLabel;
            gatewayBox.Box2 = gatewayDropDown;

            selectSiteRadioButton = new NRadioButton(SR.ExistingSite);
            selectSiteDropDown = new CComboBox { HorizontalPlacement = ENHorizontalPlacement.Fill, Hint = SR.SelectSiteEllipsis };
            selectSiteErrorMessageLabel = new CErrorMessageLabel();

            /*AGGREGATED LAYOUTS*/
            selectSiteBox2Panel = new NStackPanel { VerticalSpacing = 10 };

            // The radio button is the caption, and its content is used as the error association in
            // InitializeBindings.
            selectSiteBox.Box1 = selectSiteRadioButton;
            selectSiteBox.Box2 = selectSiteBox2Panel;

            selectSiteBox2Panel.Add(selectSiteDropDown);
            selectSiteBox2Panel.Add(selectSiteErrorMessageLabel);

            /*----------------------------------------------------*/
            selectConnectionRadioButton = new NRadioButton(SR.ExistingConnection);
            selectConnectionDropDown = new CComboBox { HorizontalPlacement = ENHorizontalPlacement.Fill, Hint = SR.SelectConnectionEllipsis };
            selectConnectionErrorMessageLabel = new CErrorMessageLabel();

            /*AGGREGATED LAYOUTS*/
            selectConnectionBox2Panel = new NStackPanel { VerticalSpacing = 10 };

            selectConnectionBox.Box1 = selectConnectionRadioButton;
            selectConnectionBox.Box2 = selectConnectionBox2Panel;
            
            selectConnectionBox2Panel.Add(selectConnectionDropDown);
            selectConnectionBox2Panel.Add(selectConnectionErrorMessageLabel);
            /*----------------------------------------------------*/

            createSiteRadioButton = new NRadioButton(SR.NewSite);
            // The naming control is built through CreateControl and laid out top to bottom with
            // zero padding. Its component type marks it as a site setting, while the connection
            // controls use MasterConnection.
            createSiteNamingControl = CreateControl(() => new NamingControl(ENHVDirection.TopToBottom) { ComponentType = ComponentType.SiteSetting, NamingPadding = NMargins.Zero, NamingUniformHeights = ENUniformSize.None });

            createSiteBox.Box1 = createSiteRadioButton;
            createSiteBox.Box2 = createSiteNamingControl;

            createConnectionRadioButton = new NRadioButton(SR.NewConnection);
            createConnectionNamingControl = CreateControl(() => new NamingControl(ENHVDirection.TopToBottom) { ComponentType = ComponentType.MasterConnection, NamingPadding = NMargins.Zero, NamingUniformHeights = ENUniformSize.None });

            createConnectionBox.Box1 = createConnectionRadioButton;
            createConnectionBox.Box2 = createConnectionNamingControl;

            createSiteLabel = new NLabel(SR.NewSite);
            createSiteOnlyOptionNamingControl = CreateControl(() => new NamingControl(ENHVDirection.TopToBottom) { ComponentType = ComponentType.SiteSetting, NamingPadding = NMargins.Zero, NamingUniformHeights = ENUniformSize.None });

            createSiteOnlyOptionBox.Box1 = createSiteLabel;
            createSiteOnlyOptionBox.Box2 = createSiteOnlyOptionNamingControl;

            createConnectionLabel = new NLabel(SR.NewConnection);
            createConnectionOnlyOptionNamingControl = CreateControl(() => new NamingControl(ENHVDirection.TopToBottom) { ComponentType = ComponentType.MasterConnection, NamingPadding = NMargins.Zero, NamingUniformHeights = ENUniformSize.None });

            createConnectionOnlyOptionBox.Box1 = createConnectionLabel;
            createConnectionOnlyOptionBox.Box2 = createConnectionOnlyOptionNamingControl;

            connectionOnlyOptionLabel = new NLabel(SR.ExistingConnection);
            connectionOnlyOptionComboBox = new CComboBox { HorizontalPlacement = ENHorizontalPlacement.Fill };

            connectionComboBoxSingleOptionBox.Box1 = connectionOnlyOptionLabel;
            connectionComboBoxSingleOptionBox.Box2 = connectionOnlyOptionComboBox;

            serialNumberLabel = new NLabel(SR.SerialNumber);
            serialNumberValueLabel = new NLabel { Enabled = false };

            serialNumberBox.Box1 = serialNumberLabel;
            serialNumberBox.Box2 = serialNumberValueLabel;

            macAddressLabel = new NLabel(SR.MACAdress);
            macAddressValueLabel = new NLabel { Enabled = false };

            macAddressBox.Box1 = macAddressLabel;
            macAddressBox.Box2 = macAddressValueLabel;

            billingZipPostalCodeLabel = new NLabel(SR.BillingZIPPostalCode);
            // Required, with at most 40 characters.
            billingZipPostalCodeTextBox = new CTextBox() { Hint = SR.ZIPPostalCode, MaxLength = 40 , Required = true};
            billingZipPostalCodeErrorMessageLabel = new CErrorMessageLabel();

            /*AGGREGATED LAYOUTS*/
            billingZipPostalCodeBox2Panel = new NStackPanel { VerticalSpacing = 10 };

            billingZipPostalCodeBox.Box1 = billingZipPostalCodeLabel;
            billingZipPostalCodeBox.Box2 = billingZipPostalCodeBox2Panel;

            billingZipPostalCodeBox2Panel.Add(billingZipPostalCodeTextBox);
            billingZipPostalCodeBox2Panel.Add(billingZipPostalCodeErrorMessageLabel);

            /*----------------------------------------------------*/

            controllerRadioButtonGroup = new NRadioButtonGroup();
            // The four radio buttons inside radioGroupGrid are reached through this group, whose
            // SelectedIndex is bound to SelectedRadioButtonIndex.
            controllerRadioButtonGroup.Content = radioGroupGrid;

            serialMacPanel.Add(serialNumberBox);
            serialMacPanel.Add(macAddressBox);

            /***********************************/
            //Now we need to actually stitch all these panels together and make pretty
            /***********************************/

            mainLayout.Add(gatewayBox);
            // The whole radio group is added as one child, placed just below the gateway row.
            mainLayout.Add(controllerRadioButtonGroup);

            // These three single-option rows sit right after the radio group. Their visibility
            // flags decide which of them appear.
            mainLayout.Add(createSiteOnlyOptionBox);
            mainLayout.Add(createConnectionOnlyOptionBox);
            mainLayout.Add(connectionComboBoxSingleOptionBox);

            // Serial number and MAC address sit side by side, 90 units apart, above the billing
            // ZIP/postal code row.
            mainLayout.Add(serialMacPanel);
            mainLayout.Add(billingZipPostalCodeBox);
        }

        /// <summary>
        /// Called once from the continuation in Created. Later changes to the connection list go
        /// through the SelectedGatewayId converter instead.
        /// </summary>
        private void InitializeComboboxes()
        {
            InitializeGatewaysComboBox();
            InitializeSitesComboBox();
            InitializeConnectionsComboBox();
        }

        private void InitializeGatewaysComboBox()
        {
            // A null list leaves the drop-down empty instead of throwing.
            if (ViewModel.Gateways != null)
            {
                ViewModel.Gateways.ForEach(g => gatewayDropDown.Items.Add(new NComboBoxItem(g.Description)));
            }
        }

        private void InitializeSitesComboBox()
        {
            if (ViewModel.Sites != null)
            {
                ViewModel.Sites.ForEach(s => selectSiteDropDown.Items.Add(new NComboBoxItem(s.Description)));
            }
        }

        /// <summary>
        /// Called by InitializeComboboxes and, after the list is cleared, by the SelectedGatewayId
        /// converter. It rebuilds ViewModel.Connections, adds each description to the drop-down and
        /// adds the master connection name to the single-option combo.
        /// </summary>
        private void InitializeConnectionsComboBox()
        {
            // The full list from AllConnections is the starting point whenever it is loaded;
            // Connections is kept only when AllConnections is null. The
            // filter below writes its result back into Connections.
            ViewModel.Connections = ViewModel.AllConnections ?? ViewModel.Connections;

            // Filter by gateway only when one is selected. For example, if SelectedGatewayId is 3
            // and the connections have gateway ids 3, 5 and 3, Connections ends up with two
            // entries.
            if(ViewModel.SelectedGatewayId != null && ViewModel.Connections != null)
            {
                ViewModel.Connections = ViewModel.Connections.Where(c => c.GatewayId == ViewModel.SelectedGatewayId)
                                                             .ToList();
            }

            // Items are only added here. Earlier entries are removed by ClearNonDefaultItems in
            // the converter before it calls this method.
            if (ViewModel.Connections != null)
            {
                ViewModel.Connections.ForEach(c => selectConnectionDropDown.Items.Add(new NComboBoxItem(c.Description)));
            }

            // The single-option combo gets the master connection name only when one was passed to
            // the constructor.
            if (ViewModel.MasterConnectionName != null)
            {
                connectionOnlyOptionComboBox.Items.Add(new NComboBoxItem(ViewModel.MasterConnectionName));
            }
        }
    }
}
