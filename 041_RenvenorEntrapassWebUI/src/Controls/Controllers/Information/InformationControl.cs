/*
 * Builds the controller information tab: a left column with the naming control and, below it, a
 * firmware section, beside a right column with connection name, KT sub-type, serial number and a
 * full-status button. The constructor builds every widget at once from the wrapped view model.
 * Created then awaits the view model's load and only after that attaches the bindings, so widgets
 * stay unbound until data arrives. The firmware section depends on the controller type: KT200 gets
 * a message only, and the module rows are left out for CKPro, KT100, ProWatch and Honeywell. The
 * two update buttons lock themselves through view model flags while firmware is sent, and unlock
 * on a service error.
 */
using System;
using System.Linq;
using System.Threading;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;
using SR = Renvenor.Entrapass.Web.UI.Resources.SR;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Controls.Controllers.Information
{
    /// <summary>
    ///     Represent a controller Information Controls.
    /// </summary>
    /// <seealso cref="Renvenor.Entrapass.Web.UI.ControlBase" />
    public class InformationControl : ControlBase
    {
        /// <summary>
        /// Source of every binding and firmware action; wraps the controller view model passed to
        /// the constructor.
        /// </summary>
        private readonly InformationViewModel viewModel;
        private NStackPanel mainLayoutPanel = null!, controllerNamePanel = null!;
        private NStackPanel controllerInformationPanel = null!, controllerInformationTopPanel = null!;
        private NStackPanel firmwareSectionMainPanel = null!;
        private CH4Label controllerInformationTitleLabel = null!, firmwareTitleLabel = null!;
        /// <summary>
        /// Declared nullable but assigned in InitializeControllerNameSection during construction,
        /// before SetBindings dereferences it.
        /// </summary>
        private NamingControl.NamingControl? namingControl;
        private CComboBox ktSubTypComboBox = null!;
        private NStackPanel ktSubTypeFormField = null!;
        private NLabel connectionNameTitleLabel = null!;
        private NLabel connectionNameValueLabel = null!;
        private NPairBox connectionNamePairBox = null!;
        private NStackPanel connectionInformationContentPanel = null!;
        /// <summary>
        /// Holds the controller update button and its up-to-date box; its visibility follows
        /// IsNextPanelVisible. It is only assigned in IntializeFirmwareNumbers, so it stays null
        /// for KT200.
        /// </summary>
        private NStackPanel ?controllerNextVersionPanel = null, controllerNextVersionButtonPanel = null;
        private NLabel serialNumberLabel = null!, firmwareControllerVersionLabel = null!, firmwareControllerVersionValueLabel = null!;
        private CTextBox serialNumberTextBox = null!;
        private NPairBox serialNumberPairBox = null!;
        private NStackPanel firmwareContentPanel = null!;
        /// <summary>
        /// The value labels here receive version text through bindings; the "Lable" fields are the
        /// fixed "available version" captions placed above them.
        /// </summary>
        private NLabel updateControllerLabel = null!, availableControllerVersionLable = null!, updateModuleLabel = null!, updateGen2ModuleLabel = null!, firmwareModuleVersionLabel = null!, firmwareModuleVersionValueLabel = null!, modulePairBox = null!, firmwareGen2ModuleVersionLabel = null!, availableGen2VersionLable = null!, availableModuleVersionLable = null!, firmwareGen2ModuleVersionValueLabel = null!, gen2modulePairBox = null!;
        private NButton updateControllerButton = null!, updateModuleButton = null!;
        /// <summary>
        /// Each up-to-date box is shown in the opposite state to the update availability flag it is
        /// bound to.
        /// </summary>
        private NPairBox controllerVersionUpToDatePairBox = null!, moduleVersionUpToDatePairBox = null!, gen2moduleVersionUpToDatePairBox = null!;
        private NStackPanel moduleNextVersionPanel = null!, moduleButtonPanel = null!, gen2moduleNextVersionPanel = null!;
        private NImageBox? versionControllerUpToDateIcon = null, versionModuleUpToDateIcon = null;
        private NLabel? versionControllerUpToDateLabel = null, versionModuleUpToDateLabel = null, versionGen2ModuleUpToDateLabel = null;
        private NLabel moduleVersionUpToDateLabel = null!, noModuleFoundLabel = null!;
        private NButton ViewControllerStatus = null!;

        /// <summary>
        /// Initializes a new instance of the <see cref="InformationControl"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public InformationControl(ControllerViewModel model)
        {
            // Must be created before InitializeComponents, which reads the KT type, the field
            // model and the operator's firmware rights from it.
            this.viewModel = new InformationViewModel(model);
            // Widgets are built synchronously here, while data loads later in Created, so the tab
            // exists empty until the bindings attach.
            InitializeComponents();
        }

        /// <summary>
        /// Gets the cancellation token.
        /// </summary>
        /// <value>The cancellation token.</value>
        public CancellationToken cancellationToken => cancellationTokenSource.Token;

        /// <summary>
        /// Gets the cancellation token on for current activity.
        /// </summary>
        /// <returns>CancellationToken.</returns>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Created this instance.
        /// </summary>
        public override async void Created()
        {
            // If loading is cancelled, the OperationCanceledException is swallowed and SetBindings
            // never runs, so the widgets stay unbound.
            try
            {
                base.Created();
                // Bindings are attached only after this load completes, so they see loaded values;
                // InitializeVersionSectionBindings depends on CurrentControllerVersion already
                // being set.
                await this.viewModel.SetAsync(CancellationToken);
                SetBindings();
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Sets the bindings.
        /// </summary>
        private void SetBindings()
        {
            // Two-way, so edits in the naming control write straight into ControllerModel. A
            // validation error on the primary name is shown in the naming control's error label
            // and marks its primary label; the secondary name has no error display.
            this.Binding(this.viewModel.ControllerViewModel.ControllerModel, m => m.PrimaryName)
                .On(this.namingControl.PrimaryLanguage, t => t.Text)
                .TwoWay()
                .ErrorMessage(this.namingControl.PrimaryLanguageErrorMessageLabel)
                .ErrorAssociation(this.namingControl.PrimaryLanguageLabel);

            this.Binding(this.viewModel.ControllerViewModel.ControllerModel, m => m.SecondaryName)
                .On(this.namingControl.SecondaryLanguage, t => t.Text)
                .TwoWay();

            // One-way, so the connection name is display only and cannot be edited from this tab.
            this.Binding(this.viewModel, m => m.ConnectionName)
                .On(this.connectionNameValueLabel, t => t.Text)
                .OneWay();

            // Two-way; the text box limits input to 8 characters, so a longer model value cannot
            // be typed back in.
            this.Binding(this.viewModel.ControllerViewModel.ControllerModel, m => m.SerialNumber)
                .On(this.serialNumberTextBox, t => t.Text)
                .TwoWay();

            // Binds a list position, not an enum value: the index refers to the list LoadKtSubType
            // built. Index changes also reach KtSubTypComboBox_SelectedIndexChanged, which maps
            // the item's Tag to KtSubType.
            this.Binding(this.viewModel.ControllerViewModel, m => m.SelectedKTSubTypeIndex)
                .On(this.ktSubTypComboBox, t => t.SelectedIndex)
                .TwoWay();

            // The sub-type field is shown only while UseControllerSubTypeVisible is true.
            this.Binding(this.viewModel.ControllerViewModel, vm => vm.UseControllerSubTypeVisible)
                .On(this.ktSubTypeFormField, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // The serial number row is hidden when IsSerialNumberAvailable is false.
            this.Binding(this.viewModel, m => m.IsSerialNumberAvailable)
                .On(this.serialNumberPairBox, box => box.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // Runs last because it may return early; any binding placed after this call must not
            // depend on the firmware data.
            this.InitializeVersionSectionBindings();
        }

        /// <summary>
        /// Initializes the binding for version section.
        /// </summary>
        private void InitializeVersionSectionBindings()
        {
            // The bindings below are only created for the controller types whose firmware the view
            // model reads (the HR04 family and HR16: only for them is the current controller
            // version set); for any other type the firmware labels and update buttons are left
            // without bindings and without click handlers.
            if (this.viewModel.CurrentControllerVersion == null)
            {
                // Returning here also leaves the Enabled bindings unset, so the buttons keep the
                // enabled state computed from operator rights.
                return;
            }

            // Bound even for types whose module rows were not added to the layout; the labels
            // always exist for non-KT200 types, so the binding has a target that is simply not
            // displayed.
            this.Binding(this.viewModel, vm => vm.CurrentModuleVersion)
                .On(this.firmwareModuleVersionValueLabel, w => w.Text)
                .OneWay();
            this.Binding(this.viewModel, vm => vm.CurrentGen2ModuleVersion)
                .On(this.firmwareGen2ModuleVersionValueLabel, w => w.Text)
                .OneWay();

            this.Binding(this.viewModel, vm => vm.CurrentControllerVersion)
                .On(this.firmwareControllerVersionValueLabel, t => t.Text)
                .OneWay();

            // The callback negates the flag, giving the up-to-date box the opposite state to the
            // update button bound next. Example: IsControllerVersionUpdateAvailable true shows the
            // button and hides the box.
            this.Binding(this.viewModel, vm => vm.IsControllerVersionUpdateAvailable)
                .On(this.controllerVersionUpToDatePairBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(() => !this.viewModel.IsControllerVersionUpdateAvailable))
                .OneWay();


            this.Binding(this.viewModel, vm => vm.IsControllerVersionUpdateAvailable)
                .On(this.updateControllerButton, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // Same inversion for the module firmware: the up-to-date box shows only while no
            // module update is available.
            this.Binding(this.viewModel, vm =>vm.IsModuleVersionAvailable)
                .On(this.moduleVersionUpToDatePairBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(() => !this.viewModel.IsModuleVersionAvailable))
                .OneWay();

            // The module button is bound twice, here and below, with the same OR callback, so a
            // change in either flag recomputes visibility from both. Example: module false and
            // Gen2 true keeps the button visible; only both false hides it.
            this.Binding(this.viewModel, vm => vm.IsModuleVersionAvailable)
                .On(this.updateModuleButton, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(() => this.viewModel.IsModuleVersionAvailable || this.viewModel.IsGen2ModuleVersionAvailable))
                .OneWay();

            // The Gen2 up-to-date box shows only while no Gen2 update is available; that update
            // uses the shared module button.
            this.Binding(this.viewModel, vm =>vm.IsGen2ModuleVersionAvailable)
                .On(this.gen2moduleVersionUpToDatePairBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(() => !this.viewModel.IsGen2ModuleVersionAvailable))
                .OneWay();

            this.Binding(this.viewModel, vm => vm.IsGen2ModuleVersionAvailable)
                .On(this.updateModuleButton, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(() => this.viewModel.IsModuleVersionAvailable || this.viewModel.IsGen2ModuleVersionAvailable))
                .OneWay();

            // These flags are what the click handlers flip to lock a button during an update; the
            // initial Enabled value set from operator rights is then driven by these bindings.
            this.Binding(this.viewModel, vm => vm.IsControllerUpdateButtonEnabled)
                .On(this.updateControllerButton, t => t.Enabled)
                .OneWay();
            this.Binding(this.viewModel, vm => vm.IsModuleUpdateButtonEnabled)
                .On(this.updateModuleButton, t => t.Enabled)
                .OneWay();
            // The next versions fill the value labels under the "available version" captions.
            this.Binding(this.viewModel, vm => vm.NextControllerVersion)
                .On(this.updateControllerLabel, w => w.Text)
                .OneWay();

            this.Binding(this.viewModel, vm => vm.NextModuleVersion)
                .On(this.updateModuleLabel, w => w.Text)
                .OneWay();
            this.Binding(this.viewModel, vm => vm.NextGen2ModuleVersion)
                .On(this.updateGen2ModuleLabel, w => w.Text)
                .OneWay();

            // Hides the whole controller update row, both button and up-to-date box, whatever
            // their own visibility bindings say.
            this.Binding(this.viewModel, vm => vm.IsNextPanelVisible)
                .On(this.controllerNextVersionPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.updateControllerButton.Click += this.UpdateControllerButton_Click;
            this.updateModuleButton.Click += this.UpdateModuleButton_Click;
        }

        /// <summary>
        /// Update controller button event
        /// </summary>
        /// <param name="arg"></param>
        private async void UpdateControllerButton_Click(NEventArgs arg)
        {
            // Locked through the view model flag, which reaches the button via the Enabled
            // binding, before awaiting, so a second click cannot start a second update.
            this.viewModel.IsControllerUpdateButtonEnabled = false;

            try
            {
                // On success the button stays disabled; only the catch below unlocks it.
                await this.viewModel.UpdateControllerFirmwareAsync(CancellationToken);
            }
            catch (SmartService.Client.SmartServiceExceptionBase ex)
            {
                // Only service exceptions are handled here: the message is shown and the button is
                // unlocked for a retry. Other exception types are not caught.
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, ex.Message);
                this.viewModel.IsControllerUpdateButtonEnabled = true;
            }
        }

        /// <summary>
        /// Update module button event
        /// </summary>
        /// <param name="arg"></param>
        private async void UpdateModuleButton_Click(NEventArgs arg)
        {
            // The confirmation text joins two resource strings with a line break; the choice is
            // read from WindowResult on the returned window view model.
            NativeWindowViewModel updateModuleWindowConfirmation = ApplicationContext.Current.WindowManager
                .ShowOkCancelConfirmation(null, SR.UpdateModuleFirmware,
                    SR.ActionWillUpdateFirmwareofioSmartioModules + "\n" + SR.DoYouWantToContinue, true);

            // Locked before the result is checked, so every path below (cancel, error) is
            // responsible for unlocking it.
            this.viewModel.IsModuleUpdateButtonEnabled = false;

            try
            {
                if (updateModuleWindowConfirmation.WindowResult == ENWindowResult.OK)
                {
                    // After a successful update the button stays disabled, as in the controller
                    // handler.
                    await this.viewModel.UpdateModuleFirmwareAsync(CancellationToken);
                }
                else
                {
                    // Any result other than OK unlocks the button without sending firmware.
                    this.viewModel.IsModuleUpdateButtonEnabled = true;
                }
            }
            catch (SmartService.Client.SmartServiceExceptionBase ex)
            {
                // A service failure is reported and the button unlocked so the update can be
                // retried.
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, ex.Message);
                this.viewModel.IsModuleUpdateButtonEnabled = true;
            }
        }
        /// <summary>
        /// Data to be shown on the control web page
        /// </summary>
        private async void OnViewControllerStatusClick(NEventArgs args)
        {
            try
            {
                // The method is marked async but awaits nothing. It passes the controller Id and
                // this control's own token from cancellationTokenSource, and any exception the
                // call throws is shown in an error dialog instead of leaving the click handler.
                ContextMenus.ShowFullStatus(this.viewModel.ControllerViewModel.ControllerModel.Id, cancellationToken);
            }
            catch (Exception e)
            {
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, e.Message);
            }
        }
        /// <summary>
        /// Load KT sub-type based on type.
        /// </summary>
        /// <param name="controllerType">Type of the controller.</param>
        private void LoadKtSubType(KTTypes controllerType)
        {
            // The list is emptied on every call and refilled only for KT300. For every other type
            // it stays empty, and the selection handler's Count guard relies on that.
            this.ktSubTypComboBox.Items.Clear();
            if (controllerType == KTTypes.KT300)
            {
                // Maps each KtSubTypes member's integer value to its name. Keys must be unique, so
                // two members sharing a value would make ToDictionary throw. Entries follow
                // Enum.GetValues order, which sorts by underlying value.
                var items = Enum.GetValues(typeof(KtSubTypes))
                    .Cast<KtSubTypes>()
                    .ToDictionary(t => (int)t, t => t.ToString());

                // Add default element
                if (this.viewModel.ControllerViewModel.ControllerModel.KtSubType == KtSubTypes.NOSELECTED
                    || this.viewModel.ControllerViewModel.ControllerModel.KtSubType == KtSubTypes.KT300)
                {
                    // When the current sub-type is NOSELECTED or KT300, only those two entries are
                    // offered and every other member is skipped.
                    foreach (var item in items)
                    {
                        if (item.Value == KtSubTypes.NOSELECTED.ToString())
                        {
                            // NOSELECTED is captioned SR.KT400 and KT300 SR.KTFOUR. The Tag keeps
                            // the enum integer, so a selection maps back through the Tag, never
                            // through the caption.
                            this.ktSubTypComboBox.Items.Add(new NComboBoxItem(SR.KT400) { Tag = item.Key });
                        }
                        else if (item.Value == KtSubTypes.KT300.ToString())
                        {
                            this.ktSubTypComboBox.Items.Add(new NComboBoxItem(SR.KTFOUR) { Tag = item.Key });
                        }
                    }
                }
                else
                {
                    // For any other current sub-type, every member is listed: the two special
                    // captions as above, and the rest under their raw enum names.
                    foreach (var item in items)
                    {
                        if (item.Value == KtSubTypes.NOSELECTED.ToString())
                        {
                            this.ktSubTypComboBox.Items.Add(new NComboBoxItem(SR.KT400) { Tag = item.Key });
                        }
                        else if (item.Value == KtSubTypes.KT300.ToString())
                        {
                            this.ktSubTypComboBox.Items.Add(new NComboBoxItem(SR.KTFOUR) { Tag = item.Key });
                        }
                        else
                        {
                            this.ktSubTypComboBox.Items.Add(new NComboBoxItem(item.Value.ToString()) { Tag = item.Key });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// for Kt subtype combobox SelectedIndexChanged.
        /// </summary>
        /// <param name="arg">Event</param>
        private void KtSubTypComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            // If intial load Ktsubtypes will not be loaded so skip index change

            if (this.ktSubTypComboBox.Items.Count > 0)
            {
                // NewValue is the new list position; the item's Tag turns it back into an enum
                // value. That matters because positions and enum values differ once entries are
                // skipped. Example: in the two-item list, index 1 holds whichever of NOSELECTED
                // and KT300 sorts later, and its Tag gives its real value.
                switch (Convert.ToInt32(this.ktSubTypComboBox.Items[(int)arg.NewValue].Tag))
                {
                    case (int)KtSubTypes.NOSELECTED:
                        this.viewModel.ControllerViewModel.ControllerModel.KtSubType = KtSubTypes.NOSELECTED;
                        break;
                    case (int)KtSubTypes.KT300:
                        this.viewModel.ControllerViewModel.ControllerModel.KtSubType = KtSubTypes.KT300;
                        break;
                    case (int)KtSubTypes.CKPro:
                        this.viewModel.ControllerViewModel.ControllerModel.KtSubType = KtSubTypes.CKPro;
                        break;
                    case (int)KtSubTypes.KT300Four:
                        this.viewModel.ControllerViewModel.ControllerModel.KtSubType = KtSubTypes.KT300Four;
                        break;
                    // A Tag matching none of the listed members falls back to NOSELECTED.
                    default:
                        this.viewModel.ControllerViewModel.ControllerModel.KtSubType = KtSubTypes.NOSELECTED;
                        break;
                }

                // Called after every accepted change so the WiFi configuration follows the new
                // sub-type; never called while the list is empty.
                this.viewModel.ControllerViewModel.SetWiFiConfiguration();
            }
        }

        /// <summary>
        /// Get the Nov widget associated with a tab of a configuration.
        /// </summary>
        /// <returns>
        ///	Return the NOV widget of the specific tab of a configuration.
        /// </returns>
        public override NWidget GetWidget() => this.mainLayoutPanel;

        /// <summary>
        /// for Initialize components
        /// </summary>
        private void InitializeComponents()
        {
            // Root widget returned by GetWidget. Its children sit left to right: the name column,
            // which also holds the firmware section, then the information column.
            this.mainLayoutPanel = new NStackPanel();
            this.mainLayoutPanel.Direction = ENHVDirection.LeftToRight;
            this.mainLayoutPanel.UserClass = "Dark";
            this.mainLayoutPanel.HorizontalSpacing = 30;
            this.mainLayoutPanel.AddUserClass("HardwareCrudDeviceTopContainer");

            // Order matters: the firmware section appends into controllerNamePanel, so the name
            // section must exist first, and LoadKtSubType needs the combo box created by the
            // information section.
            this.InitializeControllerNameSection();
            this.InitializeControllerInformationSection();
            this.InitializeFirmwareSection();
            // KtType is read with .Value, so it must have a value here or construction throws
            // InvalidOperationException.
            this.LoadKtSubType(this.viewModel.ControllerViewModel.ControllerModel.KtType.Value);
        }

        /// <summary>
        /// Initializes the 200kt firmware section.
        /// </summary>
        private void InitializeKt200FirmwareSection()
        {
            // KT200 gets only this centered italic message. None of the version labels, buttons or
            // pair boxes are created, so those fields stay unassigned for this type.
            var firmwareMessageLabel = new NLabel
            {
                Font = new NFont { Italic = true },
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                TextAlignment = ENContentAlignment.MiddleCenter,
                Text = SR.Kt200FirmwareMessage
            };
            this.firmwareContentPanel.Add(firmwareMessageLabel);
        }

        /// <summary>
        /// Initializes the first section of the controller.
        /// This section contains the New name field of the controller.
        /// </summary>
        private void InitializeControllerNameSection()
        {
            this.controllerNamePanel = new NStackPanel();
            this.controllerNamePanel.Direction = ENHVDirection.TopToBottom;
            this.controllerNamePanel.VerticalSpacing = 22;
            // The naming control is created through CreateControl and placed at the top of the
            // left column; SetBindings later binds its language text boxes.
            this.namingControl = this.CreateControl(() => new NamingControl.NamingControl(ComponentType.Controller, ENHVDirection.LeftToRight, SR.ControllerName, true));
            this.controllerNamePanel.Add(this.namingControl);
            this.mainLayoutPanel.Add(this.controllerNamePanel);
        }

        /// <summary>
        /// Initializes the controller information section.
        /// This section contains the Controller Information and full status.
        /// </summary>
        private void InitializeControllerInformationSection()
        {
            // This column shows, top to bottom, the title, the content row (connection name,
            // sub-type, serial number) and the full-status button.
            this.controllerInformationPanel = new NStackPanel();
            this.controllerInformationPanel.Direction = ENHVDirection.TopToBottom;
            this.controllerInformationTopPanel = new NStackPanel();
            this.controllerInformationTopPanel.Direction = ENHVDirection.LeftToRight;
            this.connectionInformationContentPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                Margins = new NMargins(15, 15, 15, 0),
                HorizontalSpacing = 30
            };

            this.controllerInformationTitleLabel = new CH4Label(SR.ControllerInformation);
            this.controllerInformationTitleLabel.AddUserClass("Separator");

            this.connectionNameTitleLabel = new NLabel(SR.ConnectionName);

            // Fixed 325 width with no wrapping, so the column width does not change with the
            // length of the connection name.
            this.connectionNameValueLabel = new NLabel
            {
                TextFill = new NColorFill(ThemeColors.LightGrey),
                MinWidth = 325,
                MaxWidth = 325,
                TextWrapMode = ENTextWrapMode.None
            };

            this.connectionNamePairBox = new NPairBox(this.connectionNameTitleLabel, this.connectionNameValueLabel)
            {
                BoxesRelation = ENPairBoxRelation.BalanceSizes
            };

            this.serialNumberLabel = new NLabel(SR.SerialNumber);

            // MaxLength 8 matches the eight-character hint; the value reaches the model through
            // the two-way binding.
            this.serialNumberTextBox = new CTextBox
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Hint = "00000000",
                TextAlign = ENTextHorzAlign.Center,
                MaxLength = 8,
                MinWidth = 72
            };

            this.serialNumberPairBox = new NPairBox(this.serialNumberLabel, this.serialNumberTextBox)
            {
                BoxesRelation = ENPairBoxRelation.BalanceSizes,
                UserClass = "InformationPairBox",
                VerticalPlacement = ENVerticalPlacement.Top,
            };

            // Opens the full controller status through OnViewControllerStatusClick, subscribed at
            // the end of this method.
            this.ViewControllerStatus = new NButton
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Margins = new NMargins(15, 15, 15, 0),
                Content = new NLabel(SR.ControllerFullStatus) { TextWrapMode = ENTextWrapMode.None }
            };

            this.ktSubTypeFormField = new NStackPanel { VerticalSpacing = 5, Direction = ENHVDirection.TopToBottom };

            this.ktSubTypComboBox = new CComboBox
            {
                UserClass = "ControllerSubTypeConfigControl",
                HorizontalPlacement = ENHorizontalPlacement.Left
            };
            // Subscribed before LoadKtSubType fills the list; the handler ignores changes while
            // the list is empty.
            this.ktSubTypComboBox.SelectedIndexChanged += this.KtSubTypComboBox_SelectedIndexChanged;

            this.ktSubTypeFormField.Add(new NLabel(SR.ControllerSubType));
            this.ktSubTypeFormField.Add(this.ktSubTypComboBox);

            // Add order is display order: the title, then the content row, then the status button.
            this.controllerInformationPanel.Add(this.controllerInformationTitleLabel);
            this.connectionInformationContentPanel.Add(this.connectionNamePairBox);
            this.connectionInformationContentPanel.Add(this.ktSubTypeFormField);
            this.connectionInformationContentPanel.Add(this.serialNumberPairBox);
            this.controllerInformationPanel.Add(this.connectionInformationContentPanel);
            this.controllerInformationPanel.Add(this.ViewControllerStatus);

            this.mainLayoutPanel.Add(this.controllerInformationPanel);

            this.ViewControllerStatus.Click += this.OnViewControllerStatusClick;
        }
        /// <summary>
        /// Initializes the firmware information section.
        /// The section has the current firmware version and include button to
        /// update if version is not up to date.
        /// </summary>
        private void InitializeFirmwareSection()
        {
            // The firmware section is placed under the naming control in the left column, not in
            // the information column.
            this.firmwareSectionMainPanel = new CStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Margins = new NMargins() { Top = 20 }
            };

            this.firmwareTitleLabel = new CH4Label(SR.Firmware);
            this.firmwareTitleLabel.AddUserClass("Separator");

            // Receives either the KT200 message or the version grid built by
            // IntializeFirmwareNumbers.
            this.firmwareContentPanel = new CStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                VerticalPlacement = ENVerticalPlacement.Top,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                Padding = new NMargins { Left = 15, Right = 15, Top = 15 },
                VerticalSpacing = 10
            };

            // This KT200 test reads ControllerModel.KtType, while the row filters in
            // IntializeFirmwareNumbers read ControllerFieldModel.KtType.
            if (this.viewModel.ControllerViewModel.ControllerModel.KtType == KTTypes.KT200)
            {
                this.InitializeKt200FirmwareSection();
            }
            else
            {
                this.IntializeFirmwareNumbers();
            }

            this.firmwareSectionMainPanel.Add(this.firmwareTitleLabel);
            this.firmwareSectionMainPanel.Add(this.firmwareContentPanel);
            this.controllerNamePanel.Add(this.firmwareSectionMainPanel);
        }

        /// <summary>
        /// Intializes the firmware version panel.
        /// </summary>
        private void IntializeFirmwareNumbers()
        {
            // A row of four columns: current versions, available versions, controller update row
            // and module update row, capped at 200 in height.
            CStackPanel firmwareDeviceInformation = new CStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                MaxHeight = 200,
            };

            CStackPanel firmwareVersionsptPanel = new CStackPanel { Direction = ENHVDirection.TopToBottom, VerticalSpacing = 15, Margins = new NMargins() { Right = 20 } };
            CStackPanel updateTextFirmwareptPanel = new CStackPanel { Direction = ENHVDirection.TopToBottom, VerticalSpacing = 15, Margins = new NMargins() { Right = 20 } };
            CStackPanel updateControllerButtonptPanel = new CStackPanel { Direction = ENHVDirection.TopToBottom, VerticalSpacing = 15, Margins = new NMargins() { Right = 20 } };
            CStackPanel updateModuleDMButtonptPanel = new CStackPanel { Direction = ENHVDirection.TopToBottom, VerticalSpacing = 15, Margins = new NMargins() { Right = 20 } };
            CStackPanel firmwareProgressBarptPanel = new CStackPanel { Direction = ENHVDirection.TopToBottom, VerticalSpacing = 15, Margins = new NMargins() { Right = 20 } };

            this.firmwareControllerVersionLabel = new NLabel(SR.ControllerCurrentVersion);

            this.firmwareControllerVersionValueLabel = new NLabel { Font = new NFont { Italic = true }, UserClass = "InformationVersionLabel" };

            NPairBox firmwareControllerVersion = new NPairBox
            {
                BoxesRelation = ENPairBoxRelation.TopBottomCentered,
                Box1 = this.firmwareControllerVersionLabel,
                Box2 = this.firmwareControllerVersionValueLabel,
                HorizontalPlacement = ENHorizontalPlacement.Left
            };

            // The controller version row is always shown; the module rows below depend on the type
            // filter.
            firmwareVersionsptPanel.Add(firmwareControllerVersion);

            this.firmwareModuleVersionLabel = new NLabel(SR.ioSmartCurrentVersion);

            this.firmwareModuleVersionValueLabel = new NLabel { Font = new NFont { Italic = true }, UserClass = "InformationVersionLabel" };

            NPairBox firmwareModuleVersion = new NPairBox
            {
                BoxesRelation = ENPairBoxRelation.TopBottomCentered,
                Box1 = this.firmwareModuleVersionLabel,
                Box2 = this.firmwareModuleVersionValueLabel,
                HorizontalPlacement = ENHorizontalPlacement.Left
            };

            // Module rows are left out for CKPro, KT100, ProWatch and Honeywell, but their labels
            // are still created so the bindings have targets. The same four-type test repeats for
            // every module row below and must stay in step.
            if (this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.CKPro
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.KT100
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.ProWatch
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.Honeywell)
            {
                firmwareVersionsptPanel.Add(firmwareModuleVersion);
            }

            this.firmwareGen2ModuleVersionLabel = new NLabel(SR.ioSmartgen2CurrentVersion);

            this.firmwareGen2ModuleVersionValueLabel = new NLabel { Font = new NFont { Italic = true }, UserClass = "InformationVersionLabel" };

            NPairBox firmwareGen2ModuleVersion = new NPairBox
            {
                BoxesRelation = ENPairBoxRelation.TopBottomCentered,
                Box1 = this.firmwareGen2ModuleVersionLabel,
                Box2 = this.firmwareGen2ModuleVersionValueLabel,
                HorizontalPlacement = ENHorizontalPlacement.Left
            };

            if (this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.CKPro
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.KT100
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.ProWatch
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.Honeywell)
            {
                firmwareVersionsptPanel.Add(firmwareGen2ModuleVersion);
            }

            firmwareDeviceInformation.Add(firmwareVersionsptPanel);

            // Receives NextControllerVersion through the binding in
            // InitializeVersionSectionBindings.
            this.updateControllerLabel = new NLabel { Font = new NFont { Italic = true }, UserClass = "InformationVersionLabel" };

            if(this.updateControllerLabel != null)
                this.availableControllerVersionLable = new NLabel() { Text = SR.AvailableVersion };

            NPairBox UpdateControllerVersion = new NPairBox
            {
                BoxesRelation = ENPairBoxRelation.TopBottomCentered,
                Box1 = this.availableControllerVersionLable,
                Box2 = this.updateControllerLabel,
                HorizontalPlacement = ENHorizontalPlacement.Center
            };

            updateTextFirmwareptPanel.Add(UpdateControllerVersion);

            this.updateModuleLabel = new NLabel { Font = new NFont { Italic = true }, UserClass = "InformationVersionLabel" };

            this.availableModuleVersionLable = new NLabel(SR.AvailableVersion);

            NPairBox UpdateModuleVersion = new NPairBox
            {
                BoxesRelation = ENPairBoxRelation.TopBottomCentered,
                Box1 = this.availableModuleVersionLable,
                Box2 = this.updateModuleLabel,
                HorizontalPlacement = ENHorizontalPlacement.Fit
            };

            if (this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.CKPro
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.KT100
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.ProWatch
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.Honeywell)
            {
                updateTextFirmwareptPanel.Add(UpdateModuleVersion);
            }

            this.updateGen2ModuleLabel = new NLabel { Font = new NFont { Italic = true }, UserClass = "InformationVersionLabel" };

            this.availableGen2VersionLable = new NLabel(SR.AvailableVersion);

            NPairBox UpdateGen2ModuleVersion = new NPairBox
            {
                BoxesRelation = ENPairBoxRelation.TopBottomCentered,
                Box1 = this.availableGen2VersionLable,
                Box2 = this.updateGen2ModuleLabel,
                HorizontalPlacement = ENHorizontalPlacement.Fit
            };

            if (this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.CKPro
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.KT100
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.ProWatch
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.Honeywell)
            {
                updateTextFirmwareptPanel.Add(UpdateGen2ModuleVersion);
            }

            firmwareDeviceInformation.Add(updateTextFirmwareptPanel);

            this.versionControllerUpToDateIcon = new NImageBox(CResources.Image_Various_ok_sign_inverse_small_png)
            {
                PreferredSize = new NSize(16, 16),
                MinSize = new NSize(16, 16)
            };

            this.versionControllerUpToDateLabel = new NLabel(SR.YourCurrentVersionIsUpToDate)
            {
                TextFill = new NColorFill(ThemeColors.LightGrey),
                Font = new NFont { Italic = true, Bold = true },
                TextWrapMode = ENTextWrapMode.None,
                MinWidth = 125,
                MaxWidth = 125,
                MinHeight = 25,
                MaxHeight = 25
            };

            this.controllerVersionUpToDatePairBox = new NPairBox(this.versionControllerUpToDateIcon, this.versionControllerUpToDateLabel)
            {
                BoxesRelation = ENPairBoxRelation.TopBottomCentered,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Spacing = 5
            };

            // Starts enabled only when the operator's ReloadFirmwareRight is Full. Once the
            // version bindings attach, IsControllerUpdateButtonEnabled drives the same property.
            this.updateControllerButton = new NButton
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Enabled = this.viewModel.Operator.ReloadFirmwareRight == SmartService.Client.Business.Models.AccessSimpleRights.Full,
                Content = new NLabel(SR.UpdateControllerFirmware) { TextWrapMode = ENTextWrapMode.None }
            };

            // Button and up-to-date box sit side by side; their bound visibilities are opposite,
            // so one of them shows at a time.
            this.controllerNextVersionPanel = new CStackPanel { Direction = ENHVDirection.LeftToRight };

            this.controllerNextVersionPanel.Add(this.updateControllerButton);
            this.controllerNextVersionPanel.Add(this.controllerVersionUpToDatePairBox);

            updateControllerButtonptPanel.Add(this.controllerNextVersionPanel);

            this.versionModuleUpToDateLabel = new NLabel(SR.YourCurrentVersionIsUpToDate)
            {
                TextFill = new NColorFill(ThemeColors.LightGrey),
                Font = new NFont { Italic = true, Bold = true },
                TextWrapMode = ENTextWrapMode.None,
                MinWidth = 125,
                MaxWidth = 125,
                MinHeight = 25,
                MaxHeight = 25,
                VerticalPlacement = ENVerticalPlacement.Top
            };

            this.versionModuleUpToDateIcon = new NImageBox(CResources.Image_Various_ok_sign_inverse_small_png)
            {
                PreferredSize = new NSize(16, 16)
            };

            // The module up-to-date box takes this first label and icon.
            this.moduleVersionUpToDatePairBox = new NPairBox(this.versionModuleUpToDateIcon, this.versionModuleUpToDateLabel)
            {
                BoxesRelation = ENPairBoxRelation.TopBottomCentered,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Spacing = 5
            };

            // The label and icon fields are reassigned to new instances for the Gen2 box. From
            // here on they refer to the Gen2 box's widgets, while the module box keeps the first
            // pair.
            this.versionModuleUpToDateLabel = new NLabel(SR.YourCurrentVersionIsUpToDate)
            {
                TextFill = new NColorFill(ThemeColors.LightGrey),
                Font = new NFont { Italic = true, Bold = true },
                TextWrapMode = ENTextWrapMode.None,
                MinWidth = 125,
                MaxWidth = 125,
                MinHeight = 25,
                MaxHeight = 25
            };

            this.versionModuleUpToDateIcon = new NImageBox(CResources.Image_Various_ok_sign_inverse_small_png)
            {
                PreferredSize = new NSize(16, 16)
            };

            this.gen2moduleVersionUpToDatePairBox = new NPairBox(this.versionModuleUpToDateIcon, this.versionModuleUpToDateLabel)
            {
                BoxesRelation = ENPairBoxRelation.TopBottomCentered,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Spacing = 5
            };

            // One button serves both module families; its visibility is the OR of both
            // availability flags. The initial Enabled value comes from operator rights, as for the
            // controller button.
            this.updateModuleButton = new NButton
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Enabled = this.viewModel.Operator.ReloadFirmwareRight == SmartService.Client.Business.Models.AccessSimpleRights.Full,
                MinHeight = 45,
                MaxHeight = 45,
                Padding = new NMargins() { Left = 10, Right = 20 },
                VerticalPlacement = ENVerticalPlacement.Top,
                Content = new NLabel(SR.UpdateModuleFirmware)
            };

            this.moduleNextVersionPanel = new CStackPanel { Direction = ENHVDirection.LeftToRight, VerticalPlacement = ENVerticalPlacement.Bottom };
            this.moduleNextVersionPanel.Add(this.updateModuleButton);
            this.moduleNextVersionPanel.Add(this.moduleVersionUpToDatePairBox);

            // The Gen2 row holds only the up-to-date box, because its update runs through the
            // module button above.
            this.gen2moduleNextVersionPanel = new CStackPanel { Direction = ENHVDirection.LeftToRight };
            this.gen2moduleNextVersionPanel.Add(this.gen2moduleVersionUpToDatePairBox);

            // For the four excluded types this column stays empty, but it is still added to the
            // row below.
            if (this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.CKPro
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.KT100
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.ProWatch
                && this.viewModel.ControllerViewModel.ControllerFieldModel.KtType != KTTypes.Honeywell)
            {
                updateModuleDMButtonptPanel.Add(this.moduleNextVersionPanel);
                updateModuleDMButtonptPanel.Add(this.gen2moduleNextVersionPanel);
            }

            firmwareDeviceInformation.Add(updateModuleDMButtonptPanel);

            // The finished grid is the only child of the firmware content panel for non-KT200
            // types.
            this.firmwareContentPanel.Add(firmwareDeviceInformation);
        }

    }
}
