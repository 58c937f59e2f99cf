/*
 * Presents an editor for one controller: a header with an enable switch and Save/Cancel buttons,
 * an information panel and a set of tabs whose presence depends on the view model's Has… flags and
 * the controller's KT type. The constructor builds the header, and Created then loads the
 * controller, builds the panels and tabs, wires bindings and commands, and starts change tracking
 * on the controller model and on three reader collections. While the tabs are built, each optional
 * tab's position is recorded so that DisplayWiFiConfigurationTab and DisplayReaderProtocolTab can
 * later flip its visibility. Paired booleans keep track of those flips. Saving runs validation,
 * may ask for Wi-Fi confirmation, then saves and closes the view.
 */
#region Using Directives

using System.Linq;
using System.Threading;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Controllers.Information;
using Renvenor.Entrapass.Web.UI.Controls.TabularContent;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.Association;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.Comment;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.Configuration;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.IoSmartReader;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.OSDPReaders;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.WirelessLock;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPioSmartReaders.OSDPioSmartReaderRow;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPReader;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.WiFiConfiguration;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;
#endregion

#region Renvenor.Entrapass.Web.UI
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views
{
	public class ControllerView : TabViewBase
	{
		#region Fields
		/// <summary>
		/// Created with a back-reference to this view; it supplies the data that decides which tabs
		/// are built and the commands and bindings that drive saving.
		/// </summary>
		readonly ControllerViewModel viewModel;
		/// <summary>
		/// Starts true and is cleared by the first SaveClick, so only the first save attempt of
		/// this view instance sets ShouldEncrypt, whether or not that save succeeds.
		/// </summary>
		public bool IsFirstTimeCall = true;
		ConfigurationControl configurationControl;
		WiFiConfigurationControl wificonfigurationControl;
		/// <summary>
		/// Each of these four flags is set true when its tab is added and flipped together with
		/// ToggleVisibilityTabButton, so it mirrors the toggled state of that tab.
		/// </summary>
		bool isOSDPSelectEnable = false;
		bool isOSDPioSmartSelectEnable = false;
		bool isIOSmartSelectEnable = false;
		bool isWifiSelectEnable = false;
		/// <summary>
		/// False while CreateTabularContentAsync is building tabs; DisplayReaderProtocolTab does
		/// nothing until it becomes true.
		/// </summary>
		bool isTabLoad = false;
		/// <summary>
		/// A value of -1 means the tab was never added. Every toggle also requires an index greater
		/// than 0, so a tab at index 0 is never toggled.
		/// </summary>
		public int osdpRowIndex = -1;
		public int osdpIoSmartRowIndex = -1;
		public int ioSmartRowIndex = -1;
		public int wifiTabIndex = -1;
		/// <summary>
		/// True after the first save attempt and false after any later one, mirroring the
		/// ShouldEncrypt value just sent.
		/// </summary>
		public bool IsFirstTimeSaveButton;
		#endregion

		#region ctors

		/// <summary>
		/// Gives the base view its name from the installation / hardware setup / controller / edit
		/// sections and sets the help path; only the public constructor chains to it.
		/// </summary>
		ControllerView() :
			base($"{ViewNameHelper.CreateViewName(ViewTopSection.Installation, ViewSubSection.HardwareSetup, HardwareSetupComponents.Controller, ViewOperation.Edit)}")
		{
			this.InitializeVariable();
		}

		public ControllerView(ControllerFieldModel model) : this()
		{
			this.Title = SR.EditController;
			// Saving through this view model requires the EditANodeStructureItem right.
			this.viewModel = new ControllerViewModel(model, this)
			{
				RightsNeededToSave = AccessExtendedRights.EditANodeStructureItem
			};
			// Must run before SetActionButtons, because it creates okCancelButton, which would
			// otherwise be null when handed over.
			this.InitializeComponents();
			this.InitializeVariable();
			this.SetActionButtons(this.okCancelButton);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Each of these reads configurationControl, which exists only after Created has built tabs
		/// and the view model reports HasConfigurationControl; otherwise the access throws.
		/// </summary>
		public bool IsIoSmartReaderSelected { get { return configurationControl.IsIoSmartSelected; } }
		public bool IsOSDPReaderSelected { get { return configurationControl.IsOSDPSelected; } }
		public bool IsOSDPioSmartReaderSelected { get { return configurationControl.IsOSDPioSmartSelected; } }
		#endregion

		#region Methods
		void InitializeVariable()
		{
			this.Help = GetHelpFilePath.ControllerAdvancedSettings;
		}

		public override void Resume(ENWindowResult windowResult, object data)
		{
			// Passes the result of a closed child window to both panels that can open one.
			this.State = ContentWidgetState.Resume;
			this.tabularContentControl.Resume(windowResult, data);
			this.controllerInformationControl.Resume(windowResult, data);
		}

		/// <summary>
		/// Order matters: the controller must be loaded before controls are built, because the tabs
		/// read KtType and the Has… flags. Bindings and commands need the created buttons. Tracking
		/// starts last so the loaded values form the baseline.
		/// </summary>
		public override async void Created()
		{
			base.Created();
			try
			{
				this.IsBusy = true;
				await this.viewModel.LoadAsync(this.viewModel.ControllerFieldModel.Id, this.CancellationToken);
				await this.InitializeControlsAsync();
				this.InitializeBindings();
				this.InitializeCommands();
				this.StartTrackingChanges(this.viewModel.ControllerModel);
				// Each reader list is copied into a new observable collection of its row models
				// and tracked separately, so edits to reader rows count as changes alongside the
				// controller model.
				this.viewModel.TrackedModuleItemModels = new System.Collections.ObjectModel.ObservableCollection<ModuleItemModel>(this.viewModel.IoSmartReadersViewModel.Value.IoSmartReaderRowViewModelList.Select(m => m.ModuleItemModel));
				this.StartTrackingCollection(this.viewModel.TrackedModuleItemModels);
				this.viewModel.TrackedOsdpModuleItemModels = new System.Collections.ObjectModel.ObservableCollection<ModuleOSDPItemModel>(this.viewModel.OSDPReadersViewModel.Value.OSDPReaderRowViewModelList.Select(m => m.ModuleOSDPItemModel));
				this.StartTrackingCollection(this.viewModel.TrackedOsdpModuleItemModels);
				this.viewModel.TrackedOsdpIoSmartModuleItemModels = new System.Collections.ObjectModel.ObservableCollection<ModuleIoSmartOSDPItemModel>(this.viewModel.OSDPioSmartReadersViewModel.Value.OSDPioSmartReaderRowViewModelList.Select(m => m.ModuleOSDPIoSmartItemModel));
				this.StartTrackingCollection(this.viewModel.TrackedOsdpIoSmartModuleItemModels);
				this.viewModel.SetWiFiConfiguration();
				this.viewModel.SetReaderCommunicationProtocol();
			}
			catch (System.OperationCanceledException)
			{
			}

			this.IsBusy = false;
		}

		void InitializeBindings()
		{
			// The OK button is enabled only while the view model's SaveEnabled is true. The enable
			// switch and IsControllerEnabled update each other.
			this.Binding(viewModel, m => m.SaveEnabled).On(this.okCancelButton.OkButton, w => w.Enabled).OneWay();
			this.Binding(this.viewModel, m => m.IsControllerEnabled).On(this.enableSwitchButton, w => w.Checked).TwoWay();
		}

		void InitializeCommands()
		{
			// Clicking OK runs ControllerValidator before SaveClick. The continuation, registered
			// with ExecutionMode.Always, asks the tab control to validate its tabs so tab headers
			// reflect the outcome.
			this.Command(this.viewModel, m => async () => await this.SaveClick())
				.ClickOn(this.okCancelButton.OkButton)
				.Validate(new ControllerValidator(), null, false)
				.ContinueWith(() =>
					{
						this.tabularContentControl.ValidateTabs();
					}, ExecutionMode.Always);

			// Cancel closes the view with a Cancel result and no data.
			this.Command(this.viewModel, m => () => this.Navigation.PopView(ENWindowResult.Cancel, null))
				.ClickOn(this.okCancelButton.CancelButton, false);
		}

		async System.Threading.Tasks.Task SaveClick()
		{
			this.IsBusy = true;
			// ShouldEncrypt is true only on the first save attempt of this view instance; later
			// attempts send false.
			if (IsFirstTimeCall)
			{
				viewModel.ControllerModel.ShouldEncrypt = true;
				IsFirstTimeSaveButton = true;
				IsFirstTimeCall = false;
			}
			else
			{
				viewModel.ControllerModel.ShouldEncrypt = false;
				IsFirstTimeSaveButton = false;
			}
			try
			{
				// When both an SSID and a passphrase are present, the user must confirm the Wi-Fi
				// change. Choosing Cancel leaves the view open and saves nothing.
				if (!string.IsNullOrEmpty(this.viewModel.ControllerModel.SSID) && !string.IsNullOrEmpty(this.viewModel.ControllerModel.PassPhrase))
				{
					if (ApplicationContext.Current.WindowManager.ShowOkCancelConfirmation(null, SR.Warning, SR.AreYouSureToChangeWiFi + "\n" + SR.DoYouWantToContinue).WindowResult == ENWindowResult.Ok)
					{
						// The view closes only when SaveAsync reports success. Tracking is cleared
						// first, so the edits no longer count as pending.
						if (await this.viewModel.SaveAsync(this.CancellationToken))
						{
							this.ClearTrackingChanges();
							this.Navigation.PopView(ENWindowResult.Ok, null);
						}
					}
				}
				else
				{
					if (await this.viewModel.SaveAsync(this.CancellationToken))
					{
						this.ClearTrackingChanges();
						this.Navigation.PopView(ENWindowResult.Ok, null);
					}
				}
			}
			finally
			{
				// Runs on success, on a failed save and on a declined confirmation alike.
				this.IsBusy = false;
			}
		}

		/// <summary>
		/// Toggles only when the requested state differs from isWifiSelectEnable, so repeated calls
		/// with the same argument have no effect. The index check skips the call when no Wi-Fi tab
		/// exists (-1).
		/// </summary>
		public void DisplayWiFiConfigurationTab(bool isKT4ControllerSelected)
		{
			// While selecting KT4 controller display WiFi configuration tab
			if (isKT4ControllerSelected && !this.isWifiSelectEnable && this.wifiTabIndex > 0)
			{
				this.tabularContentControl.ToggleVisibilityTabButton(this.wifiTabIndex);
				this.isWifiSelectEnable = true;
			}

			// While selecting non-KT4 controller remove WiFi configuration tab
			if (this.isWifiSelectEnable && !isKT4ControllerSelected && this.wifiTabIndex > 0)
			{
				this.tabularContentControl.ToggleVisibilityTabButton(this.wifiTabIndex);
				this.isWifiSelectEnable = false;
			}
		}

		/// <param name="_readerSelectedIndex">Selected Dropdown index: 0 - IoSmart Reader, 1 - OSDP Reader, 2 - OSDPioSmart Reader</param>
		public void DisplayReaderProtocolTab(InputReaderCommunicationProtocolType? _readerSelectedIndex)
		{
			// Each recognised protocol shows its own reader tab if it is hidden and hides the
			// other two where their flags say they are shown. Baud rates are then re-initialised.
			// A null or any other value changes nothing. Example: right after loading, all added
			// reader flags are true. Choosing None then takes the else branch and hides the OSDP
			// and OSDPioSmart tabs, leaving IoSmart visible.
			if (!isTabLoad) return;
			// display selected protocol tab
			//IoSmart Tab
			if (_readerSelectedIndex == InputReaderCommunicationProtocolType.None)
			{
				if (!this.isIOSmartSelectEnable)
				{
					// The flag is set only if the tab was actually toggled, so a missing tab keeps
					// the flag false.
					if (this.viewModel.HasIoSmartReadersControl && ioSmartRowIndex > 0)
					{
						this.tabularContentControl.ToggleVisibilityTabButton(this.ioSmartRowIndex);
						this.isIOSmartSelectEnable = true;
					}
					if (this.viewModel.HasOSDPReadersControl && this.isOSDPSelectEnable)
					{
						// The flag is cleared even when the index prevents the toggle.
						if (this.osdpRowIndex > 0)
						{
							this.tabularContentControl.ToggleVisibilityTabButton(this.osdpRowIndex);
						}
						this.isOSDPSelectEnable = false;
					}
					if (this.viewModel.HasOSDPioSmartReadersControl && this.isOSDPioSmartSelectEnable)
					{
						if (this.osdpIoSmartRowIndex > 0)
						{
							this.tabularContentControl.ToggleVisibilityTabButton(this.osdpIoSmartRowIndex);
						}
						this.isOSDPioSmartSelectEnable = false;
					}
				}
				else if (this.isIOSmartSelectEnable)
				{
					if (this.viewModel.HasOSDPReadersControl && this.isOSDPSelectEnable)
					{
						if (this.osdpRowIndex > 0)
						{
							this.tabularContentControl.ToggleVisibilityTabButton(this.osdpRowIndex);
						}
						this.isOSDPSelectEnable = false;
					}
					if (this.viewModel.HasOSDPioSmartReadersControl && this.isOSDPioSmartSelectEnable)
					{
						if (this.osdpIoSmartRowIndex > 0)
						{
							this.tabularContentControl.ToggleVisibilityTabButton(this.osdpIoSmartRowIndex);
						}
						this.isOSDPioSmartSelectEnable = false;
					}
				}
				// Dereferences configurationControl, so this path assumes the configuration tab
				// was built.
				configurationControl.InitializeBaudRate();
			}
			//OSDPioSmart Tab
			else if (_readerSelectedIndex == InputReaderCommunicationProtocolType.OSDP_IO_SMART)
			{
				if (!this.isOSDPioSmartSelectEnable)
				{
					if (this.viewModel.HasOSDPioSmartReadersControl && osdpIoSmartRowIndex > 0)
					{
						this.tabularContentControl.ToggleVisibilityTabButton(this.osdpIoSmartRowIndex);
						this.isOSDPioSmartSelectEnable = true;
					}
					
					if (this.viewModel.HasOSDPReadersControl && this.isOSDPSelectEnable)
					{
						if (this.osdpRowIndex > 0)
						{
							this.tabularContentControl.ToggleVisibilityTabButton(this.osdpRowIndex);
						}
						this.isOSDPSelectEnable = false;
					}
					if (this.viewModel.HasIoSmartReadersControl && this.isIOSmartSelectEnable)
					{
						if (this.ioSmartRowIndex > 0)
						{
							this.tabularContentControl.ToggleVisibilityTabButton(this.ioSmartRowIndex);
						}
						this.isIOSmartSelectEnable = false;
					}
				}
				else if (this.isOSDPioSmartSelectEnable)
				{
					if (this.viewModel.HasOSDPReadersControl && this.isOSDPSelectEnable)
					{
						if (this.osdpRowIndex > 0)
						{
							this.tabularContentControl.ToggleVisibilityTabButton(this.osdpRowIndex);
						}
						this.isOSDPSelectEnable = false;
					}
					if (this.viewModel.HasIoSmartReadersControl && this.isIOSmartSelectEnable)
					{
						if (this.ioSmartRowIndex > 0)
						{
							this.tabularContentControl.ToggleVisibilityTabButton(this.ioSmartRowIndex);
						}
						this.isIOSmartSelectEnable = false;
					}
				}
				configurationControl.InitializeBaudRate();
			}
			//OSDP Tab
			else if (_readerSelectedIndex == InputReaderCommunicationProtocolType.OSDP)
			{
				if (!this.isOSDPSelectEnable)
				{
					if (this.viewModel.HasOSDPReadersControl && osdpRowIndex > 0)
					{
						this.tabularContentControl.ToggleVisibilityTabButton(this.osdpRowIndex);
						this.isOSDPSelectEnable = true;
					}
					if (this.viewModel.HasOSDPioSmartReadersControl && this.isOSDPioSmartSelectEnable)
					{
						if (this.osdpIoSmartRowIndex > 0)
						{
							this.tabularContentControl.ToggleVisibilityTabButton(this.osdpIoSmartRowIndex);
						}
						this.isOSDPioSmartSelectEnable = false;
					}
					if (this.viewModel.HasIoSmartReadersControl && this.isIOSmartSelectEnable)
					{
						if (this.ioSmartRowIndex > 0)
						{
							this.tabularContentControl.ToggleVisibilityTabButton(this.ioSmartRowIndex);
						}
						this.isIOSmartSelectEnable = false;
					}
				}
				// Unlike the other two cases, hiding the other reader tabs sits outside the if, so
				// it runs whether the OSDP tab was just shown or was already visible. The effect
				// matches the else branches above.
				if (this.viewModel.HasOSDPioSmartReadersControl && this.isOSDPioSmartSelectEnable)
				{
					if (this.osdpIoSmartRowIndex > 0)
					{
						this.tabularContentControl.ToggleVisibilityTabButton(this.osdpIoSmartRowIndex);
					}
					this.isOSDPioSmartSelectEnable = false;
				}
				if (this.viewModel.HasIoSmartReadersControl && this.isIOSmartSelectEnable)
				{
					if (this.ioSmartRowIndex > 0)
					{
						this.tabularContentControl.ToggleVisibilityTabButton(this.ioSmartRowIndex);
					}
					this.isIOSmartSelectEnable = false;
				}
				configurationControl.InitializeBaudRate();
			}
		}

		public override Nevron.Nov.UI.NWidget GetTopWidget()
		{
			return this.headerPanel;
		}

		public override Nevron.Nov.UI.NWidget GetCenterWidget()
		{
			return this.mainLayoutPanel;
		}

		void InitializeComponents()
		{
			// Built in the constructor so the header exists before SetActionButtons. Panels and
			// tabs are added later in Created.
			this.mainLayoutPanel = new NStackPanel
			{
				Direction = ENHVDirection.LeftToRight,
				UserClass = "HarwareSetupContainer"
			};
			this.headerPanel = new NDockPanel { UserClass ="ConnectionHeaderPanel", VerticalPlacement = ENVerticalPlacement.Top};
			this.enableSwitchButton = new CSwitchButton(SR.Enable, SR.Disable) {VerticalPlacement = ENVerticalPlacement.Top };
			this.okCancelButton = new COkCancel(SR.Save){VerticalPlacement = ENVerticalPlacement.Top };
			this.headerPanel.Add(this.enableSwitchButton);
			// The enable switch uses the default dock area, and Save/Cancel is docked to the
			// right.
			this.headerPanel.Add(this.okCancelButton, ENDockArea.Right);
		}

		async System.Threading.Tasks.Task InitializeControlsAsync()
		{
			// Added first, so in the left-to-right stack the information panel sits left of the
			// tabs.
			this.controllerInformationControl = this.CreateControl(() => new InformationControl(this.viewModel));
			this.mainLayoutPanel.Add(controllerInformationControl);

			await this.CreateTabularContentAsync();
		}

		/// <summary>
		/// Store the tab index in instance
		/// </summary>
		private async System.Threading.Tasks.Task CreateTabularContentAsync()
		{
			// Starting at -1 makes the first added tab index 0. Each added tab increments the
			// counter, so a stored index equals the tab's position. Example: with a configuration
			// tab, a KT400n controller and all three reader controls, Wi-Fi is 1, OSDP 2,
			// OSDPioSmart 3 and IoSmart 4. Without the configuration tab, each would be one lower.
			var indexCounter = -1;
			// Blocks DisplayReaderProtocolTab, which the configuration control may trigger during
			// LoadData, until every index is recorded.
			this.isTabLoad = false;
			// The heading uses KtType.Value, so the loaded model must carry a KT type or this
			// throws.
			this.tabularContentControl = this.CreateControl(() => new TabularContentControl(SR.ControllerType + SR.ColonCharacter + viewModel.ControllerModel.KtType.Value.GetTranslatedName()));

			if (this.viewModel.HasConfigurationControl)
			{
				this.configurationControl = this.CreateControl(() => new ConfigurationControl(this.viewModel));

				// The data is loaded before the tab is added, so the tab shows populated values.
				await this.configurationControl.LoadData();
				this.tabularContentControl.Add(SR.Configuration, this.configurationControl, false);
				indexCounter++;
			}

			// Only these two KT types get a Wi-Fi tab. For any other type wifiTabIndex stays -1,
			// and DisplayWiFiConfigurationTab never toggles.
			if (viewModel.ControllerModel.KtType == KTTypes.KT400n ||
				viewModel.ControllerModel.KtType == KTTypes.KT400nWifiTestingPurposeOnly)
			{
				this.wificonfigurationControl = this.CreateControl(() => new WiFiConfigurationControl(this.viewModel));
				this.tabularContentControl.Add(SR.WiFi, this.wificonfigurationControl, false);
				this.isWifiSelectEnable = true;
				indexCounter++;
				this.wifiTabIndex = indexCounter;
			}

			// All three reader tabs share one title and start with their flags true. Which one
			// stays shown is settled later by DisplayReaderProtocolTab.
			if (this.viewModel.HasOSDPReadersControl)
			{
				this.OSDPReadersControl = this.CreateControl(() => new OSDPReadersControl(this.viewModel));
				this.tabularContentControl.Add(SR.ReaderCommunicationTab, this.OSDPReadersControl, false);
				this.isOSDPSelectEnable = true;
				indexCounter++;
				this.osdpRowIndex = indexCounter;
			}


			if (this.viewModel.HasOSDPioSmartReadersControl)
			{
				this.OSDPioSmartReadersControl = this.CreateControl(() => new OSDPioSmartReadersControl(this.viewModel));
				this.tabularContentControl.Add(SR.ReaderCommunicationTab, this.OSDPioSmartReadersControl, false);
				this.isOSDPioSmartSelectEnable = true;
				indexCounter++;
				this.osdpIoSmartRowIndex = indexCounter;
			}

			if (this.viewModel.HasIoSmartReadersControl)
			{
				this.ioSmartReadersControl = this.CreateControl(() => new IoSmartReadersControl(this.viewModel));
				this.tabularContentControl.Add(SR.ReaderCommunicationTab, this.ioSmartReadersControl, false);
				this.isIOSmartSelectEnable = true;
				indexCounter++;
				this.ioSmartRowIndex = indexCounter;
			}

			// The remaining tabs still advance the counter to keep positions aligned, but their
			// indices are not stored because nothing toggles them.
			if (this.viewModel.HasWirelessControl)
			{
				this.wirelessLockControl = this.CreateControl(() => new WirelessLockControl(this.viewModel));
				this.tabularContentControl.Add(SR.WirelessLock, this.wirelessLockControl, false);
				indexCounter++;
			}

			if (this.viewModel.HasAssociationControl)
			{
				this.associationControl = this.CreateControl(() => new AssociationControl(this.viewModel));
				this.tabularContentControl.Add(SR.Association, this.associationControl, false);
				indexCounter++;
			}

			if (this.viewModel.HasCommentControl)
			{
				this.doorCommentControl = this.CreateControl(() => new CommentControl(this.viewModel));
				this.tabularContentControl.Add(SR.Comments, this.doorCommentControl, false);
				indexCounter++;
			}

			this.mainLayoutPanel.Add(this.tabularContentControl);
			// From here on, protocol changes toggle tabs.
			this.isTabLoad = true;
		}
		#endregion

		#region Fields
		InformationControl controllerInformationControl;
		CSwitchButton enableSwitchButton;
		Nevron.Nov.UI.NDockPanel headerPanel;
		Nevron.Nov.UI.NStackPanel mainLayoutPanel;

		COkCancel okCancelButton;
		WirelessLockControl wirelessLockControl;
		IoSmartReadersControl ioSmartReadersControl;
		OSDPReadersControl OSDPReadersControl;
		OSDPioSmartReadersControl OSDPioSmartReadersControl;

		AssociationControl associationControl;
		CommentControl doorCommentControl;
		/// <summary>
		/// Public so other code can reach the tabs. It is assigned only during Created, so it is
		/// null before loading.
		/// </summary>
		public TabularContentControl tabularContentControl;
		#endregion
	}
}
#endregion
