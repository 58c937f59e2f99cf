/*
 * Builds and runs a tab for adding a tenant to a tenant group or editing an existing one. Each
 * constructor picks an add or edit view name and calls Initialize, which creates every widget and
 * wires the save and cancel commands. After the view model loads in Created, the view builds the
 * card controls, fills the combo boxes and binds widgets to the view model, in that order, and
 * then starts tracking changes. Saving calls the view model and closes the tab with the saved
 * tenant, or shows a message chosen by the service error code. The static helpers build each field
 * as a label placed above its control.
 */
using System;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.LinkCardHolder;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Configuration.Tenant
{
    /// <summary>
    /// Represents a tenant detail view
    /// </summary>
    public class TenantDetailView : TabViewBase
    {
        #region Member Attributes

        /// <summary>
        /// Group settings used across the view: the id and pin lengths size the text boxes, and its
        /// Wiegand display format and Id are passed to the view model's initialization.
        /// </summary>
        TenantGroupFieldModel tenantGroup;
        /// <summary>
        /// Null in add mode; otherwise its Id tells the view model which tenant to load.
        /// </summary>
        TenantFieldModel tenant;
        /// <summary>
        /// Holds the edited tenant, the selection indices, the option lists and the card
        /// sub-view-models. RightsNeededToSave is set from the mode.
        /// </summary>
        private TenantDetailViewModel viewModel;
        private NDockPanel actionPanel;
        private NStackPanel mainPanel;
        private NStackPanel firstRowPanel;
        private NStackPanel leftColumnPanel;
        private NStackPanel rightColumnPanel;
        private NStackPanel secondRowPanel;
        private NStackPanel optionsLeftColumnPanel;
        private NStackPanel optionsRightColumnPanel;
        private CSwitchButton enableDisableButton;
        private COkCancel okCancel;
        private CH2Label optionLabel;
        private NPairBox tenantNamePairBox;
        private NLabel tenantNameLabel;
        private CTextBox tenantNameTextBox;
        private CErrorMessageLabel tenantNameErrorMessageLabel;
        private NPairBox idPairBox;
        private NLabel idLabel;
        private CTextBox idTextBox;
        private CErrorMessageLabel idErrorMessageLabel;
        private NPairBox pinPairBox;
        private NLabel pinLabel;
        private CTextBox pinTextBox;
        private CErrorMessageLabel pinErrorMessageLabel;
        private NPairBox firstPhoneNumberPairBox;
        private NLabel firstPhoneNumberLabel;
        private CTextBox firstPhoneNumberTextBox;
        private CErrorMessageLabel firstPhoneNumberErrorMessageLabel;
        private NPairBox accessSchedulePairBox;
        private NLabel accessScheduleLabel;
        private CComboBox accessScheduleComboBox;
        private NPairBox secondPhoneNumberPairBox;
        private NLabel secondPhoneNumberLabel;
        private CTextBox secondPhoneNumberTextBox;
        private CErrorMessageLabel secondPhoneNumberErrorMessageLabel;
        private NPairBox secondAccessSchedulePairBox;
        private NLabel secondAccessScheduleLabel;
        private CComboBox secondAccessScheduleComboBox;
        private NPairBox startDatePairBox;
        private NLabel startDateLabel;
        private CDateTimeBox startDateDateTimeBox;
        private NPairBox endDatePairBox;
        private NLabel endDateLabel;
        private CDateTimeBox endDateDateTimeBox;
        private NPairBox administrationLevelPairBox;
        private NLabel administrationLevelLabel;
        private CComboBox administrationLevelComboBox;
        private NPairBox tenantLanguagePairBox;
        private NLabel tenantLanguageLabel;
        private CComboBox tenantLanguageComboBox;
        private NPairBox doNotDisturbSchedulePairBox;
        private NLabel doNotDisturbScheduleLabel;
        private CComboBox doNotDisturbScheduleComboBox;
        private CCheckbox hideFromListCheckBox;
        private CCheckbox showTenantCheckBox;
        private CCheckbox prioritizeDisplayListCheckBox;
        private CCheckbox traceCheckBox;
        private CCheckbox extendedRingCheckBox;
        private CCheckbox extendedDoorAccessDelayCheckBox;
        private NPairBox integrationCardPairBox;
        private CH4Label integrationCardLabel;
        /// <summary>
        /// Created only in InitializeLinkCardHolderControls, after the view model is loaded. Until
        /// then its pair box holds only the label.
        /// </summary>
        private LinkCardHolderControl<TenantDetailViewModel, string, int?> integrationCardControl;
        private NPairBox interfaceCardPairBox;
        private CH4Label interfaceCardLabel;
        private LinkCardHolderControl<TenantDetailViewModel, string, int?> interfaceCardControl;
        /// <summary>
        /// Stacks the Options header above the two option columns.
        /// </summary>
        private NStackPanel secondRowPanelContainer;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TenantDetailView" /> class.
        /// </summary>
        /// <param name="tenantGroup">The tenant group model.</param>
        public TenantDetailView(TenantGroupFieldModel tenantGroup) : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Tenant, ViewOperation.Add))
        {
            // No tenant is passed, so Initialize's tenant parameter stays null, which selects Add
            // rights.
            Initialize(SR.AddTenant, tenantGroup);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TenantDetailView" /> class.
        /// </summary>
        /// <param name="tenantGroup">The tenant group model.</param>
        /// <param name="tenant">The tenant model.</param>
        public TenantDetailView(TenantGroupFieldModel tenantGroup, TenantFieldModel tenant) : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Tenant, ViewOperation.Edit))
        {
            Initialize(SR.EditTenant, tenantGroup, tenant);
        }

        /// <summary>
        /// Initializes the specified tab name.
        /// </summary>
        /// <param name="tabName">Name of the tab.</param>
        private void Initialize(string tabName, TenantGroupFieldModel tenantGroup, TenantFieldModel tenant = null)
        {
            Title = tabName;
            Help = GetHelpFilePath.TenantDetailView;

            // A null tenant means add mode and needs Add rights; a given tenant needs Edit rights.
            viewModel = new TenantDetailViewModel { RightsNeededToSave = tenant == null ? AccessExtendedRights.Add : AccessExtendedRights.Edit };

            // Both fields must be set before InitializeComponents, which reads TenantIdLength and
            // PinLength from the group.
            this.tenantGroup = tenantGroup;
            this.tenant = tenant;
            // Widgets come first because InitializeCommands attaches to okCancel's buttons and
            // SetActionButtons receives okCancel.
            InitializeComponents();
            InitializeCommands();
            SetActionButtons(okCancel);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Marks the view busy while loading. Each step after the await needs loaded data: the card
        /// controls need the card sub-view-models, the combo boxes need the lists, and the bindings
        /// follow so that selected indices refer to items already present. Only cancellation is
        /// caught.
        /// </summary>
        public override async void Created()
        {
            IsBusy = true;

            try
            {
                base.Created();
                // In add mode tenant?.Id passes null.
                await viewModel.InitializeAsync(tenant?.Id, CancellationToken, tenantGroup.WiegandDisplayFormat, tenantGroup.Id);
                InitializeLinkCardHolderControls();
                InitializeComboBoxes();
                InitializeBindings();
                // Tracking begins only after every binding is in place, with viewModel.Tenant as
                // the tracked object.
                this.StartTrackingChanges(viewModel.Tenant);
            }
            catch (OperationCanceledException)
            {
                // Ignore.
            }

            // Reached after a normal load or a cancelled one.
            IsBusy = false;

            // Focus goes to the name field even when loading was cancelled. The caret is then set
            // again to its current position.
            tenantNameTextBox.Focus();
            tenantNameTextBox.SetCaretPos(tenantNameTextBox.CaretPos);
        }

        public void InitializeBindings()
        {
            // OneWay: the view model alone decides whether OK is enabled.
            Binding(viewModel, m => m.SaveEnabled).On(okCancel.OkButton, w => w.Enabled).OneWay();
            Binding(viewModel, model => model.EnableTenant).On(enableDisableButton, w => w.Checked).TwoWay();
            // Fields built with an error label get ErrorAssociation and ErrorMessage. The second
            // phone number is bound without them, which matches its creation as not required.
            Binding(viewModel, model => model.Tenant.TenantName).On(tenantNameTextBox, w => w.Text).ErrorAssociation(tenantNameLabel)
                .ErrorMessage(tenantNameErrorMessageLabel).TwoWay();
            Binding(viewModel, model => model.Tenant.TenantCode).On(idTextBox, w => w.Text).ErrorAssociation(idLabel).
                ErrorMessage(idErrorMessageLabel).TwoWay();
            Binding(viewModel, model => model.Tenant.Nip).On(pinTextBox, w => w.Text)
                .ErrorAssociation(pinLabel).ErrorMessage(pinErrorMessageLabel).TwoWay();
            Binding(viewModel, model => model.Tenant.FirstPhoneNumber).On(firstPhoneNumberTextBox, w => w.Text)
                .ErrorAssociation(firstPhoneNumberLabel).ErrorMessage(firstPhoneNumberErrorMessageLabel).TwoWay();
            // All three schedule combos go through CComboBoxIndexOffsetConverter between the view
            // model index and the combo index. Administration level and language bind their index
            // directly.
            Binding(viewModel, model => model.AccessScheduleSelectedIndex).On(accessScheduleComboBox, w => w.SelectedIndex).Converter(new CComboBoxIndexOffsetConverter()).TwoWay();
            Binding(viewModel, model => model.Tenant.SecondPhoneNumber).On(secondPhoneNumberTextBox, w => w.Text).TwoWay();
            Binding(viewModel, model => model.SecondAccessScheduleSelectedIndex).On(secondAccessScheduleComboBox, w => w.SelectedIndex).Converter(new CComboBoxIndexOffsetConverter()).TwoWay();
            Binding(viewModel, model => model.Tenant.StartDate).On(startDateDateTimeBox, w => w.SelectedDate).TwoWay();
            // Unlike StartDate, which binds to Tenant, the end date binds to a property on the
            // view model itself.
            Binding(viewModel, model => model.EndDate).On(endDateDateTimeBox, w => w.SelectedDate).TwoWay();
            Binding(viewModel, model => model.AdministrationLevelSelectedIndex).On(administrationLevelComboBox, w => w.SelectedIndex).TwoWay();
            Binding(viewModel, model => model.TenantLanguageSelectedIndex).On(tenantLanguageComboBox, w => w.SelectedIndex).TwoWay();
            Binding(viewModel, model => model.DoNotDisturbSelectedIndex).On(doNotDisturbScheduleComboBox, w => w.SelectedIndex).Converter(new CComboBoxIndexOffsetConverter()).TwoWay();
            Binding(viewModel, model => model.Tenant.DoNotDisturbHideTenant).On(hideFromListCheckBox, w => w.Checked).TwoWay();
            Binding(viewModel, model => model.ShowTenant).On(showTenantCheckBox, w => w.Checked).TwoWay();
            Binding(viewModel, model => model.Tenant.SortListPriority).On(prioritizeDisplayListCheckBox, w => w.Checked).TwoWay();
            Binding(viewModel, model => model.Tenant.Trace).On(traceCheckBox, w => w.Checked).TwoWay();
            Binding(viewModel, model => model.Tenant.ExtendedRing).On(extendedRingCheckBox, w => w.Checked).TwoWay();
            Binding(viewModel, model => model.Tenant.ExtendedAccessDelay).On(extendedDoorAccessDelayCheckBox, w => w.Checked).TwoWay();
        }

        private void InitializeCommands()
        {
            // The save command is attached to the OK button and carries a TenantDetailValidator.
            // Only a true result from SaveTenantAsync clears tracking and closes the view with OK
            // and the tenant. A false result leaves the view open with no message from this code.
            Command(viewModel, viewModel => async () =>
                    {
                        try
                        {
                            if (await viewModel.SaveTenantAsync(CancellationToken))
                            {
                                // Tracked changes are cleared before the view is popped.
                                ClearTrackingChanges();
                                Navigation.PopView(ENWindowResult.OK, this.viewModel.Tenant);
                            }
                        }
                        catch (OperationCanceledException)
                        {
                            // Ignore.
                        }
                        catch (SmartServiceExceptionBase ex)
                        {
                            // Each check looks for the code inside ex.Code, in the order 181, 118,
                            // 178, and the first match wins. Any other code shows the exception's
                            // own message.
                            if (ex.Code.Contains(SR.ErrCode181))
                                ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.Duplicate + " " + SR.Tenant + " " + SR.ID + ".");
                            else if (ex.Code.Contains(SR.ErrCode118))
                                ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.Duplicate + " " + SR.Tenant + " " + SR.Pin + ".");
                            else if (ex.Code.Contains(SR.ErrCode178))
                                ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.PhoneNumberInvalidErrorMessage);
                            else
                                ApplicationContext.Current.WindowManager.ShowError(SR.Error, ex.Message);
                        }
                    }).ClickOn(okCancel.OkButton).Validate(new TenantDetailValidator());

            // Cancel closes the view with a Cancel result and passes no tenant back.
            Command(() => Navigation.PopView(ENWindowResult.Cancel)).ClickOn(okCancel.CancelButton);
        }

        /// <summary>
        /// The action bar is shown at the top.
        /// </summary>
        public override NWidget GetTopWidget()
        {
            return actionPanel;
        }

        /// <summary>
        /// The two-row form fills the center.
        /// </summary>
        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            // Holds the enable/disable switch docked left and Save/Cancel docked right.
            actionPanel = new NDockPanel { UserClass = "TenantDetailActionBar", HorizontalSpacing = 10 };

            mainPanel = new NStackPanel();

            // Layout: mainPanel stacks firstRowPanel (name/id/pin column beside the phone/schedule
            // column) above secondRowPanelContainer (Options label over two option columns).
            firstRowPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 100 };
            firstRowPanel.AddUserClass("Dark");
            firstRowPanel.AddUserClass("HardwareCrudDeviceTopContainer");

            leftColumnPanel = new NStackPanel { VerticalSpacing = 10 };
            leftColumnPanel.AddUserClass("TenantDetailColumnWidth");

            rightColumnPanel = new NStackPanel { VerticalSpacing = 10 };
            rightColumnPanel.AddUserClass("TenantDetailColumnWidth");

            secondRowPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 100 };
            secondRowPanel.AddUserClass("TenantDetailLeftOffset");

            optionsLeftColumnPanel = new NStackPanel { VerticalSpacing = 10 };
            optionsLeftColumnPanel.AddUserClass("TenantDetailColumnWidth");

            optionsRightColumnPanel = new NStackPanel { VerticalSpacing = 10 };
            optionsRightColumnPanel.AddUserClass("TenantDetailColumnWidth");
            optionsRightColumnPanel.AddUserClass("TenantDetailTop15Offset");

            //Buttons
            enableDisableButton = new CSwitchButton(SR.Enable, SR.Disable);
            okCancel = new COkCancel(SR.Save);

            //First Column Controls
            CreatePairContainer(out tenantNamePairBox, out tenantNameLabel, out tenantNameTextBox, out tenantNameErrorMessageLabel, SR.TenantName, SR.FullName, 20, string.Empty, true);
            // A null TenantIdLength falls back to 1. The length sets both MaxLength and a hint of
            // that many zeros, so a length of 5 gives the hint "00000".
            short tenantIdLength = tenantGroup.TenantIdLength ?? 1;
            CreatePairContainer(out idPairBox, out idLabel, out idTextBox, out idErrorMessageLabel, SR.ID, string.Empty.PadLeft(tenantIdLength, '0'), tenantIdLength, "TenantDetailPinWidth", true);
            // Id and pin run TextBoxHelper.AllowNumbersOnly on every text change.
            idTextBox.TextChanged += TextBoxHelper.AllowNumbersOnly;
            // A null PinLength falls back to 4, giving MaxLength 4 and the hint "0000".
            short pinLength = tenantGroup.PinLength ?? 4;
            CreatePairContainer(out pinPairBox, out pinLabel, out pinTextBox, out pinErrorMessageLabel, SR.Pin, string.Empty.PadLeft(pinLength, '0'), pinLength, "TenantDetailPinWidth", true);
            pinTextBox.TextChanged += TextBoxHelper.AllowNumbersOnly;

            //Second Column Controls
            CreatePairContainer(out firstPhoneNumberPairBox, out firstPhoneNumberLabel, out firstPhoneNumberTextBox, out firstPhoneNumberErrorMessageLabel, SR.PhoneNumber, SR.PhoneNumber, 15, "TenantDetailPhoneNumberWidth", true);
            // Schedule combos get an empty user class, so CreatePairContainerOfComboBox leaves
            // their horizontal placement unchanged.
            CreatePairContainerOfComboBox(out accessSchedulePairBox, out accessScheduleLabel, out accessScheduleComboBox, SR.AccessSchedule, SR.SelectScheduleEllipsis, string.Empty);
            // The last argument, false, makes this the only text field created as not required.
            CreatePairContainer(out secondPhoneNumberPairBox, out secondPhoneNumberLabel, out secondPhoneNumberTextBox, out secondPhoneNumberErrorMessageLabel, SR.SecondPhoneNumber, SR.PhoneNumber, 15, "TenantDetailPhoneNumberWidth", false);
            CreatePairContainerOfComboBox(out secondAccessSchedulePairBox, out secondAccessScheduleLabel, out secondAccessScheduleComboBox, SR.SecondPhoneNumberSchedule, SR.SelectScheduleEllipsis, string.Empty);
            secondPhoneNumberPairBox.AddUserClass("TenantDetailTop50Offset");

            // Optional Controls
            optionLabel = new CH2Label(SR.Options);
            optionLabel.AddUserClass("Separator");
            optionLabel.AddUserClass("TenantDetailSectionLabel");

            CreatePairContainerOfDateTime(out startDatePairBox, out startDateLabel, out startDateDateTimeBox, SR.StartDate);
            CreatePairContainerOfDateTime(out endDatePairBox, out endDateLabel, out endDateDateTimeBox, SR.EndDate);
            // A null hint with the "TenantDetailEnumListWidth" class, which is non-empty, so this
            // combo is placed left.
            CreatePairContainerOfComboBox(out administrationLevelPairBox, out administrationLevelLabel, out administrationLevelComboBox, SR.AdministrationLevel, null, "TenantDetailEnumListWidth");
            CreatePairContainerOfComboBox(out tenantLanguagePairBox, out tenantLanguageLabel, out tenantLanguageComboBox, SR.TenantLanguage, null, "TenantDetailEnumListWidth");
            CreatePairContainerOfComboBox(out doNotDisturbSchedulePairBox, out doNotDisturbScheduleLabel, out doNotDisturbScheduleComboBox, SR.DoNotDisturbSchedule, SR.SelectScheduleEllipsis, string.Empty);
            hideFromListCheckBox = new CCheckbox(SR.HideFromListDoNotDisturb);
            // Word wrap is turned on for this label only. The pair box's Box2 is filled in once
            // the card control exists.
            integrationCardLabel = new CH4Label(SR.CardNumberOutputOnAccessGrantedByTenant) { TextWrapMode = ENTextWrapMode.WordWrap };
            integrationCardPairBox = new NPairBox { UserClass = "TenantDetailTop05Offset", Spacing = 5, BoxesRelation = ENPairBoxRelation.Box1AboveBox2, Box1 = integrationCardLabel };
            interfaceCardLabel = new CH4Label(SR.CardNumberOutput);
            interfaceCardPairBox = new NPairBox { UserClass = "TenantDetailTop05Offset", Spacing = 5, BoxesRelation = ENPairBoxRelation.Box1AboveBox2, Box1 = interfaceCardLabel };
            showTenantCheckBox = new CCheckbox(SR.ShowTenant);
            prioritizeDisplayListCheckBox = new CCheckbox(SR.PrioritizeInDisplayList);
            traceCheckBox = new CCheckbox(SR.Trace);
            extendedRingCheckBox = new CCheckbox(SR.ExtendedRing);
            extendedDoorAccessDelayCheckBox = new CCheckbox(SR.ExtendedDoorAccessDelay);

            //Add Items To Action Panels
            actionPanel.Add(enableDisableButton, ENDockArea.Left);
            actionPanel.Add(okCancel, ENDockArea.Right);

            //Add Items To Main Panels
            leftColumnPanel.Add(tenantNamePairBox);
            leftColumnPanel.Add(idPairBox);
            leftColumnPanel.Add(pinPairBox);
            // The interface card field sits under the pin in the left column. The integration card
            // field is in the options section.
            leftColumnPanel.Add(interfaceCardPairBox);
            rightColumnPanel.Add(firstPhoneNumberPairBox);
            rightColumnPanel.Add(accessSchedulePairBox);
            rightColumnPanel.Add(secondPhoneNumberPairBox);
            rightColumnPanel.Add(secondAccessSchedulePairBox);
            firstRowPanel.Add(leftColumnPanel);
            firstRowPanel.Add(rightColumnPanel);
            optionsLeftColumnPanel.Add(startDatePairBox);
            optionsLeftColumnPanel.Add(endDatePairBox);
            optionsLeftColumnPanel.Add(administrationLevelPairBox);
            optionsLeftColumnPanel.Add(tenantLanguagePairBox);
            optionsLeftColumnPanel.Add(doNotDisturbSchedulePairBox);
            optionsLeftColumnPanel.Add(hideFromListCheckBox);
            optionsLeftColumnPanel.Add(integrationCardPairBox);
            optionsRightColumnPanel.Add(showTenantCheckBox);
            optionsRightColumnPanel.Add(prioritizeDisplayListCheckBox);
            optionsRightColumnPanel.Add(traceCheckBox);
            optionsRightColumnPanel.Add(extendedRingCheckBox);
            optionsRightColumnPanel.Add(extendedDoorAccessDelayCheckBox);
            secondRowPanel.Add(optionsLeftColumnPanel);
            secondRowPanel.Add(optionsRightColumnPanel);
            mainPanel.Add(firstRowPanel);
            // The Options header and the two option columns are wrapped together before being
            // added as mainPanel's second child.
            secondRowPanelContainer = new NStackPanel { UserClass = "TenantDetailSecondRowContainer" };
            secondRowPanelContainer.Add(optionLabel);
            secondRowPanelContainer.Add(secondRowPanel);
            mainPanel.Add(secondRowPanelContainer);
        }

        /// <summary>
        /// Items are added in list order. The three schedule combos receive the same descriptions
        /// in the same order, so a given index means the same schedule in each. Runs before
        /// InitializeBindings so that bound indices find their items.
        /// </summary>
        private void InitializeComboBoxes()
        {
            viewModel.TenantLanguages.ForEach(option => tenantLanguageComboBox.Items.Add(new NComboBoxItem(option.Value)));
            viewModel.TenantProfiles.ForEach(option => administrationLevelComboBox.Items.Add(new NComboBoxItem(option.Value)));
            viewModel.Schedules.ForEach(s =>
            {
                accessScheduleComboBox.Items.Add(new NComboBoxItem(s.Description));
                doNotDisturbScheduleComboBox.Items.Add(new NComboBoxItem(s.Description));
                secondAccessScheduleComboBox.Items.Add(new NComboBoxItem(s.Description));
            });
        }

        /// <summary>
        /// Both controls are built through CreateControl with the view's CancellationToken, each
        /// from its own sub-view-model. Only the interface card control gets the
        /// LinkCardHolderBlackBox class. Each is then placed as Box2 under its label.
        /// </summary>
        private void InitializeLinkCardHolderControls()
        {
            interfaceCardControl = this.CreateControl(() => new LinkCardHolderControl<TenantDetailViewModel, string, int?>(viewModel.InterfaceCardViewModel, CancellationToken));
            interfaceCardControl.GetWidget().AddUserClass("LinkCardHolderBlackBox");
            integrationCardControl = this.CreateControl(() => new LinkCardHolderControl<TenantDetailViewModel, string, int?>(viewModel.IntegrationCardViewModel, CancellationToken));
            interfaceCardPairBox.Box2 = interfaceCardControl;
            integrationCardPairBox.Box2 = integrationCardControl;
        }
        #endregion

        #region Control Containers

        /// <summary>
        /// Places a label above a text box with 5 units of spacing. A non-empty userClass also
        /// places the box left; an empty or null one keeps the default placement.
        /// </summary>
        internal static void CreatePairContainer(out NPairBox pairBox, out NLabel label, out CTextBox textBox, string labelText, string hint, int maxLength, string userClass)
        {
            pairBox = new NPairBox();
            label = new NLabel(labelText);
            textBox = new CTextBox
            {
                Hint = hint,
                MaxLength = maxLength,
                UserClass = userClass
            };
            if (!string.IsNullOrEmpty(userClass))
            {
                textBox.HorizontalPlacement = ENHorizontalPlacement.Left;
            }
            pairBox.Box1 = label;
            pairBox.Box2 = textBox;
            pairBox.BoxesRelation = ENPairBoxRelation.Box1AboveBox2;
            pairBox.Spacing = 5;
        }

        /// <summary>
        /// Builds the plain pair with the other overload, sets Required, and then replaces Box2
        /// with a stack of the text box above an error label. Box2 is cleared first, so the text
        /// box is detached from the pair box before the panel adds it. Relation and spacing are set
        /// again with the same values.
        /// </summary>
        internal static void CreatePairContainer(out NPairBox pairBox, out NLabel label, out CTextBox textBox, out CErrorMessageLabel errorMessageLabel, string labelText, string hint, int maxLength, string userClass, bool required)
        {
            CreatePairContainer(out pairBox, out label, out textBox, labelText, hint, maxLength, userClass);
            textBox.Required = required;
            errorMessageLabel = new CErrorMessageLabel();
            pairBox.Box2 = null;
            var panel = new NStackPanel();
            panel.VerticalSpacing = 5;
            panel.Add(textBox);
            panel.Add(errorMessageLabel);
            pairBox.Box2 = panel;
            pairBox.BoxesRelation = ENPairBoxRelation.Box1AboveBox2;
            pairBox.Spacing = 5;
        }

        /// <summary>
        /// Same layout rule as the text box helper: label above, spacing 5, and left placement only
        /// when userClass is non-empty. The hint may be null.
        /// </summary>
        internal static void CreatePairContainerOfComboBox(out NPairBox pairBox, out NLabel label, out CComboBox comboBox, string labelText, string hint, string userClass)
        {
            pairBox = new NPairBox();
            label = new NLabel(labelText);
            comboBox = new CComboBox { Hint = hint, UserClass = userClass };
            if (!string.IsNullOrEmpty(userClass))
            {
                comboBox.HorizontalPlacement = ENHorizontalPlacement.Left;
            }
            pairBox.Box1 = label;
            pairBox.Box2 = comboBox;
            pairBox.BoxesRelation = ENPairBoxRelation.Box1AboveBox2;
            pairBox.Spacing = 5;
        }

        /// <summary>
        /// Every date field uses Date mode, the fixed "TenantDetailDateWitdh" class and left
        /// placement, whatever the label.
        /// </summary>
        internal static void CreatePairContainerOfDateTime(out NPairBox pairBox, out NLabel label, out CDateTimeBox dateTime, string labelText)
        {
            pairBox = new NPairBox();
            label = new NLabel(labelText);
            dateTime = new CDateTimeBox() { Mode = ENDateTimeBoxMode.Date, UserClass = "TenantDetailDateWitdh", HorizontalPlacement = ENHorizontalPlacement.Left };
            pairBox.Box1 = label;
            pairBox.Box2 = dateTime;
            pairBox.BoxesRelation = ENPairBoxRelation.Box1AboveBox2;
            pairBox.Spacing = 5;
        }
        #endregion
    }
}
