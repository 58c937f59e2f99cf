/*
 * Shows the doors, relays and inputs of a chosen site as tiles in a scrollable grid, lets the
 * operator filter them by type and by text, and sends door, relay and input commands from an
 * action bar or from per-tile context menus. Choosing a site in the combo box reloads the tiles
 * through RefreshGridView. Two timers then keep component states current: a periodic poll and an
 * end-of-scroll debounce, both funnelled through RefreshDeviceStates on the UI thread. The
 * components to poll come from componentsOnScreen, rebuilt from the scroll position or from the
 * first visible tiles, plus the selected devices. Selecting tiles updates the shared context menu
 * models, whose item states also drive the action bar buttons through bindings, and commands are
 * followed by a quicker state refresh.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Device
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Globalization;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;
  using Nevron.Nov;
  using Nevron.Nov.Dom;
  using Nevron.Nov.Graphics;
  using Nevron.Nov.Layout;
  using Nevron.Nov.UI;
  using Renvenor.Entrapass.SmartService.Client;
  using Renvenor.Entrapass.SmartService.Client.Business.Models;
  using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
  using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
  using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
  using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
  using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
  using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
  using Renvenor.Entrapass.Web.Business.Models;
  using Renvenor.Entrapass.Web.NOV;
  using Renvenor.Entrapass.Web.UI.Analytics;
  using Renvenor.Entrapass.Web.UI.Controls;
  using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
  using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
  using Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe;
  using Renvenor.Entrapass.Web.UI.Controls.GridView;
  using Renvenor.Entrapass.Web.UI.Converters;
  using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;
  using Renvenor.Entrapass.Web.UI.Mvvm;
  using Renvenor.Entrapass.Web.UI.Resources;
  using Renvenor.Entrapass.Web.UI.Tabs;
  using IComponent = Renvenor.Entrapass.SmartService.Client.Business.Models.IComponent;

  /// <summary>
  /// Defines the <see cref="DeviceMainView" />.
  /// </summary>
  public class DeviceMainView : TabViewBase
  {
    /// <summary>
    /// Defines the refreshDeviceStates.
    /// </summary>
    private System.Timers.Timer refreshDeviceStates;

    /// <summary>
    /// Defines the endOfScrolling.
    /// </summary>
    private System.Timers.Timer endOfScrolling;

    /// <summary>
    /// Defines the deviceViewModel.
    /// </summary>
    private DeviceViewModel deviceViewModel;

    /// <summary>
    /// Defines the siteList.
    /// </summary>
    private IEnumerable<DataRootModel> siteList;

    /// <summary>
    /// Defines the contextMenus.
    /// </summary>
    private ContextMenus contextMenus;

    /// <summary>
    /// Defines the forceStatusRefreshByScrolling.
    /// </summary>
    private bool forceStatusRefreshByScrolling;

    /// <summary>
    /// Defines the componentsOnScreen.
    /// </summary>
    private List<IComponent> componentsOnScreen;

    /// <summary>
    /// Defines the selectComponentOnLoad.
    /// </summary>
    private bool selectComponentOnLoad;

    /// <summary>
    /// Defines the componentId.
    /// </summary>
    private int componentId;

    /// <summary>
    /// Defines the componentType.
    /// </summary>
    private ComponentType componentType;

    /// <summary>
    /// Defines the topStackPanel.
    /// </summary>
    private NStackPanel topStackPanel;

    /// <summary>
    /// Defines the centerDockPanel.
    /// </summary>
    private NDockPanel centerDockPanel;

    /// <summary>
    /// Defines the actionBarPanel.
    /// </summary>
    private NStackPanel actionBarPanel;

    /// <summary>
    /// Defines the doorToggleCheckbox.
    /// </summary>
    private CCheckbox doorToggleCheckbox;

    /// <summary>
    /// Defines the relayToggleCheckbox.
    /// </summary>
    private CCheckbox relayToggleCheckbox;

    /// <summary>
    /// Defines the inputToggleCheckbox.
    /// </summary>
    private CCheckbox inputToggleCheckbox;

    /// <summary>
    /// Defines the doorLockPanel.
    /// </summary>
    private NStackPanel doorLockPanel;

    /// <summary>
    /// Defines the doorLockUnlockLabel.
    /// </summary>
    private NLabel doorLockUnlockLabel;

    /// <summary>
    /// Defines the lockButton.
    /// </summary>
    private CImageSecondaryButton lockButton;

    /// <summary>
    /// Defines the unlockButton.
    /// </summary>
    private CImageSecondaryButton unlockButton;

    /// <summary>
    /// Defines the oneTimeAccessPanel.
    /// </summary>
    private NStackPanel oneTimeAccessPanel;

    /// <summary>
    /// Defines the oneTimeAccessButton.
    /// </summary>
    private CImageSecondaryButton oneTimeAccessButton;

    /// <summary>
    /// Defines the schedulePanel.
    /// </summary>
    private NStackPanel schedulePanel;

    /// <summary>
    /// Defines the scheduleSetClearLabel.
    /// </summary>
    private NLabel scheduleSetClearLabel;

    /// <summary>
    /// Defines the setUnlockScheduleButton.
    /// </summary>
    private CImageSecondaryButton setUnlockScheduleButton;

    /// <summary>
    /// Defines the backToScheduleDoorButton.
    /// </summary>
    private CImageSecondaryButton backToScheduleDoorButton;

    /// <summary>
    /// Defines the clearUnlockScheduleButton.
    /// </summary>
    private CImageSecondaryButton clearUnlockScheduleButton;

    /// <summary>
    /// Defines the armPanel.
    /// </summary>
    private NStackPanel armPanel;

    /// <summary>
    /// Defines the armButton.
    /// </summary>
    private CImageSecondaryButton armButton;

    /// <summary>
    /// Defines the disarmButton.
    /// </summary>
    private CImageSecondaryButton disarmButton;

    /// <summary>
    /// Defines the displayVideoPanel.
    /// </summary>
    private NStackPanel displayVideoPanel;

    /// <summary>
    /// Defines the displayVideoReaderButton.
    /// </summary>
    private CImageSecondaryButton displayVideoReaderButton;

    /// <summary>
    /// Defines the relayPanel.
    /// </summary>
    private NStackPanel relayPanel;

    /// <summary>
    /// Defines the activateButton.
    /// </summary>
    private CImageSecondaryButton activateButton;

    /// <summary>
    /// Defines the deactivateButton.
    /// </summary>
    private CImageSecondaryButton deactivateButton;

    /// <summary>
    /// Defines the temporaryActivateButton.
    /// </summary>
    private CSecondaryButton temporaryActivateButton;

    /// <summary>
    /// Defines the temporaryActivateMaskedTextBox.
    /// </summary>
    private NMaskedTextBox temporaryActivateMaskedTextBox;

    /// <summary>
    /// Defines the backToScheduleRelayButton.
    /// </summary>
    private CImageSecondaryButton backToScheduleRelayButton;

    /// <summary>
    /// Defines the inputPanel.
    /// </summary>
    private NStackPanel inputPanel;

    /// <summary>
    /// Defines the normalSupervisionButton.
    /// </summary>
    private CImageSecondaryButton normalSupervisionButton;

    /// <summary>
    /// Defines the continuousSupervisionButton.
    /// </summary>
    private CImageSecondaryButton continuousSupervisionButton;

    /// <summary>
    /// Defines the noSupervisionButton.
    /// </summary>
    private CImageSecondaryButton noSupervisionButton;

    /// <summary>
    /// Defines the temporaryNoSupervisionButton.
    /// </summary>
    private CSecondaryButton temporaryNoSupervisionButton;

    /// <summary>
    /// Defines the temporaryNoSupervisionMaskedTextBox.
    /// </summary>
    private NMaskedTextBox temporaryNoSupervisionMaskedTextBox;

    /// <summary>
    /// Defines the tempUnlockPanel.
    /// </summary>
    private NStackPanel tempUnlockPanel;

    /// <summary>
    /// Defines the temporaryUnlockButton.
    /// </summary>
    private CSecondaryButton temporaryUnlockButton;

    /// <summary>
    /// Defines the temporaryUnlockMaskedTextBox.
    /// </summary>
    private NMaskedTextBox temporaryUnlockMaskedTextBox;

    /// <summary>
    /// Defines the menuControlList.
    /// </summary>
    private List<NWidget> menuControlList;

    /// <summary>
    /// Defines the deviceComboBox.
    /// </summary>
    private NComboBox deviceComboBox;

    /// <summary>
    /// Defines the searchTextBox.
    /// </summary>
    private AutoCompleteControl searchTextBox;

    /// <summary>
    /// Defines the gridView.
    /// </summary>
    private GridView gridView;

    /// <summary>
    /// Defines the gridPanel.
    /// </summary>
    private NStackPanel gridPanel;

    /// <summary>
    /// Defines the noDeviceLabel.
    /// </summary>
    private CH1Label noDeviceLabel;

    /// <summary>
    /// Defines the noDeviceTypeSelected.
    /// </summary>
    private CH1Label noDeviceTypeSelected;

    /// <summary>
    /// Defines the noResultlabel.
    /// </summary>
    private CH1Label noResultlabel;

    /// <summary>
    /// Defines the noSelectionWarning.
    /// </summary>
    private NSingleVisiblePanel noSelectionWarning;

    /// <summary>
    /// Defines the noResultWarning.
    /// </summary>
    private NSingleVisiblePanel noResultWarning;

    /// <summary>
    /// Defines the noDeviceLabelPanel.
    /// </summary>
    private NSingleVisiblePanel noDeviceLabelPanel;

    /// <summary>
    /// Defines the saltoButton.
    /// </summary>
    private NButton saltoButton;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceMainView"/> class.
    /// </summary>
    public DeviceMainView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Devices))
    {
      // Init does all of the setup. This constructor leaves selectComponentOnLoad false, so
      // FillComboBox later opens the site list on the operator's saved default site rather than on
      // the site of a given component.
      this.Init();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceMainView"/> class.
    /// </summary>
    /// <param name="componentId">The componentId<see cref="int"/>.</param>
    /// <param name="componentType">The componentType<see cref="ComponentType"/>.</param>
    public DeviceMainView(int componentId, ComponentType componentType) : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Devices))
    {
      // These three fields are set before Init because Init starts FillComboBox, which reads
      // selectComponentOnLoad. When it is true, componentId and componentType are used to find the
      // component's site, and RefreshGridView then scrolls to that component's tile and selects
      // it.
      this.selectComponentOnLoad = true;
      this.componentId = componentId;
      this.componentType = componentType;
      this.Init();
    }

    /// <summary>
    /// Gets or sets the Help.
    /// </summary>
    public override string Help
    {
      // The getter ignores any stored value and always returns the operations help path. The
      // setter only forwards the value to the base class, so assigning Help does not change what
      // this getter returns.
      get
      {
        return GetHelpFilePath.OperationsView;
      }

      set
      {
        base.Help = value;
      }
    }

    /// <summary>
    /// The Init.
    /// </summary>
    private void Init()
    {
      // The order of these steps matters. The view model and the context menus must exist before
      // InitializeComponents, which reads the operator's rights from deviceViewModel and sets
      // EditInNewTab on the menus. The widgets must exist before the bindings attach to them. The
      // combo box handler is hooked inside InitializeComponents, so the selection made by
      // FillComboBox starts the first grid load.
      this.IsScrollable = true;
      // Scroll position changes rebuild the list of on-screen components that the state loads use.
      this.VScrollPositionChanged += this.DeviceMainView_VScrollPositionChanged;
      this.ResetContextMenus();
      this.deviceViewModel = new DeviceViewModel(this.GetContextMenus());
      this.contextMenus = this.GetContextMenus();

      // refreshDeviceStates polls at the server's ComponentStatesDelayBetweenCalls interval. It is
      // started on Resume, after each selection change and after each refresh. RefreshDeviceStates
      // stops it while a request is awaited and restarts it afterwards, so two polls never run at
      // the same time.
      this.refreshDeviceStates = new System.Timers.Timer
      {
        Interval = ApplicationContext.Current.ServerSettings.ComponentStatesDelayBetweenCalls.TotalMilliseconds,
      };
      // Elapsed is raised on a thread-pool thread, so each tick is queued to the UI thread, where
      // the widgets and the component lists are used.
      this.refreshDeviceStates.Elapsed += (s, args) => this.Dispatcher.InvokeAsync(() => this.RefreshDeviceStates_Elapsed(s, args));

      // endOfScrolling acts as a debounce. Each scroll event stops and restarts it, so it fires
      // only once the user has stopped scrolling for DevicesEndOfUserScrolling.
      // RefreshDeviceStates then stops it again, so each pause in scrolling leads to one forced
      // state load.
      this.endOfScrolling = new System.Timers.Timer
      {
        Interval = ApplicationContext.Current.ServerSettings.DevicesEndOfUserScrolling.TotalMilliseconds,
      };
      // Like the polling timer, its ticks are queued to the UI thread and end in the same refresh
      // path.
      this.endOfScrolling.Elapsed += (s, args) => this.Dispatcher.InvokeAsync(() => this.RefreshDeviceStates_Elapsed(s, args));

      this.InitializeComponents();
      this.FillComboBox();
      this.InitializeBindings();
      this.SetTopButtonsBindings();

      // One handler serves all three monitored collections. When a device is removed from
      // monitoring elsewhere, it clears the Monitored flag on the matching grid tiles.
      ApplicationContext.Current.OperatorSpace.Doors.RemovedFromMonitored += this.RemovedFromMonitored;
      ApplicationContext.Current.OperatorSpace.Relays.RemovedFromMonitored += this.RemovedFromMonitored;
      ApplicationContext.Current.OperatorSpace.Inputs.RemovedFromMonitored += this.RemovedFromMonitored;
    }

    /// <summary>
    /// The DeviceMainView_VScrollPositionChanged.
    /// </summary>
    /// <param name="arg">The arg<see cref="NValueChangeEventArgs"/>.</param>
    private void DeviceMainView_VScrollPositionChanged(NValueChangeEventArgs arg)
    {
      // Works out which tiles lie in or near the viewport from the scroll value, the tile height
      // and the tiles per row. It records their components, plus any paired exit doors, in
      // componentsOnScreen for the next forced state load. Tiles hidden by the filters are dropped
      // first, so every index below counts visible tiles only.
      this.IsBusy = true;
      var visibleItems = this.gridView.Items.Where(i => i.Visibility == ENVisibility.Visible)?.ToList();

      if (visibleItems != null && visibleItems.Any())
      {
        // The debounce timer is stopped here and restarted at the end, so continuous scrolling
        // keeps postponing the state load.
        this.endOfScrolling?.Stop();

        var slider = (NVScrollBar)arg.CurrentTargetNode;
        var scrollView = (NScrollContent)slider.ParentNode;

        // Every tile is taken to have the same height as the first visible tile.
        var gridViewItemHeight = visibleItems.First().GridItemHeight();

        // The result is an item count, not a height. It is the viewport height less 20 units,
        // divided by the tile height, times the tiles per row, floored, plus one extra row.
        // Example: viewport 620 high, tiles 120 high, 4 per row: floor(600 / 120 * 4) + 4 = 24.
        var viewablePageHeight = Math.Floor((scrollView.Height - 20) / Convert.ToDouble(gridViewItemHeight, CultureInfo.InvariantCulture) * this.gridView.NumberOfItemsInRow) + this.gridView.NumberOfItemsInRow;

        // This is the index of the first tile in the row just above the topmost row reached by the
        // scroll value. Math.Max keeps it at 0 at the top. Example: scroll value 250, tile height
        // 120, 4 per row: ceil(250 / 120) = 3, minus 1 gives row 2, so the index is 8.
        var firstItemShown = (int)Math.Max(0, Math.Ceiling(slider.Value / gridViewItemHeight) - 1) * this.gridView.NumberOfItemsInRow;
        // This is the exclusive end index. The first term reduces to visibleItems.Count, so the
        // end never passes the last visible tile. Continuing the example with 50 visible tiles:
        // min(50, 8 + 24 + 4) = 36, so tiles 8 to 35 are collected.
        var lastItemHeight = (int)Math.Min(firstItemShown + (visibleItems.Count - firstItemShown), firstItemShown + viewablePageHeight + this.gridView.NumberOfItemsInRow);

        this.componentsOnScreen = new List<IComponent>();
        // Polling is paused here. The end-of-scroll timer started below runs the forced load, and
        // RefreshDeviceStates restarts polling afterwards.
        this.refreshDeviceStates?.Stop();
        for (int i = firstItemShown; i < lastItemHeight; i += 1)
        {
          var gridItem = (DeviceGridViewItem)visibleItems[i];
          this.componentsOnScreen.Add(gridItem.DeviceFieldModel);

          // An entry door tile can carry a paired exit door whose state is shown on the same tile,
          // so that component is polled as well.
          if (gridItem is DoorDeviceGridViewItem { ExitDoor: not null } doorItem)
          {
            this.componentsOnScreen.Add(doorItem.ExitDoor);
          }
        }

        // This tells LoadComponentsStates to fetch fresh states for exactly this list, instead of
        // only updating the states already loaded.
        this.forceStatusRefreshByScrolling = true;
        this.endOfScrolling?.Start();
      }

      this.IsBusy = false;
    }

    /// <summary>
    /// The RemovedFromMonitored.
    /// </summary>
    /// <param name="sender">The sender<see cref="object"/>.</param>
    /// <param name="e">The e<see cref="MonitoredCollectionChangedEventArgs"/>.</param>
    private void RemovedFromMonitored(object sender, MonitoredCollectionChangedEventArgs e)
    {
      // The handler runs for door, relay and input removals alike, and it matches tiles on Id
      // only.
      if (this.gridView?.Items != null)
      {
        foreach (var gridViewItem in this.gridView.Items)
        {
          if (gridViewItem is DeviceGridViewItem deviceGridViewItem && deviceGridViewItem.DeviceFieldModel.Id == e.DeviceId)
          {
            deviceGridViewItem.Monitored = false;
          }
        }
      }
    }

    /// <summary>
    /// The Pause.
    /// </summary>
    public override void Pause()
    {
      // Both timers stop while the tab is paused. Resume restarts only the polling timer, because
      // the end-of-scroll timer is started again by the next scroll.
      base.Pause();
      this.refreshDeviceStates?.Stop();
      this.endOfScrolling?.Stop();
    }

    /// <summary>
    /// The Resume.
    /// </summary>
    /// <param name="windowResult">The windowResult<see cref="ENWindowResult"/>.</param>
    /// <param name="data">The data<see cref="object"/>.</param>
    public override void Resume(ENWindowResult windowResult, object data)
    {
      base.Resume(windowResult, data);
      this.refreshDeviceStates.Start();
    }

    /// <summary>
    /// The DisposeManagedResources.
    /// </summary>
    protected override void DisposeManagedResources()
    {
      // Work is cancelled first, then each timer is stopped, disposed and set to null.
      // RefreshDeviceStates_Elapsed and RefreshDeviceStates both check refreshDeviceStates for
      // null. So a tick already queued on the UI thread does nothing, and a refresh still awaiting
      // does not restart polling.
      this.Cancel(false);

      if (this.refreshDeviceStates != null)
      {
        this.refreshDeviceStates.Stop();
        this.refreshDeviceStates.Dispose();
        this.refreshDeviceStates = null;
      }

      if (this.endOfScrolling != null)
      {
        this.endOfScrolling.Stop();
        this.endOfScrolling.Dispose();
        this.endOfScrolling = null;
      }

      base.DisposeManagedResources();
    }

    /// <summary>
    /// The GetTopWidget.
    /// </summary>
    /// <returns>The <see cref="NWidget"/>.</returns>
    public override NWidget GetTopWidget()
    {
      // The top area is the filter bar placed above the action bar, both built in
      // InitializeComponents.
      return this.topStackPanel;
    }

    /// <summary>
    /// The GetCenterWidget.
    /// </summary>
    /// <returns>The <see cref="NWidget"/>.</returns>
    public override NWidget GetCenterWidget()
    {
      // The center area holds the grid panel and the three warning panels in one dock slot.
      return this.centerDockPanel;
    }

    /// <summary>
    /// The InitializeBindings.
    /// </summary>
    private void InitializeBindings()
    {
      // The converter ignores the bound NoDeviceText and builds the message from the three
      // checkboxes. Exactly one type checked gives that type's message; any other combination
      // gives the generic one. Example: doors only gives NoDoorInSystem, while doors and relays
      // together give NoDeviceInSystem.
      var textConverter = new FuncConverter<string>(() =>
      {
        bool displayNoDoor = this.doorToggleCheckbox.Checked && !this.relayToggleCheckbox.Checked && !this.inputToggleCheckbox.Checked;
        bool displayNoInput = !this.doorToggleCheckbox.Checked && !this.relayToggleCheckbox.Checked && this.inputToggleCheckbox.Checked;
        bool displayNoRelay = !this.doorToggleCheckbox.Checked && this.relayToggleCheckbox.Checked && !this.inputToggleCheckbox.Checked;

        if (displayNoDoor)
        {
          return SR.NoDoorInSystem;
        }

        if (displayNoRelay)
        {
          return SR.NoRelaysInSystem;
        }

        if (displayNoInput)
        {
          return SR.NoInputInSystem;
        }

        return SR.NoDeviceInSystem;
      });

      // The button is disabled during the call and enabled again once ExecuteDoorCommand returns.
      // Because that method is async void, it returns at its first pending await. The relay and
      // input helpers below follow the same pattern.
      void BindDoorCommand(NButtonBase button, DoorCommandType doorCommand)
      {
        this.Command(this.deviceViewModel, m => new Action(() =>
        {
          button.Enabled = false;
          this.ExecuteDoorCommand(doorCommand);
          button.Enabled = true;
        })).ClickOn(button);
      }

      void BindRelayCommand(NButtonBase button, RelayCommandType relayCommand)
      {
        this.Command(this.deviceViewModel, m => new Action(() =>
        {
          button.Enabled = false;
          this.ExecuteRelayCommand(relayCommand);
          button.Enabled = true;
        })).ClickOn(button);
      }

      void BindInputCommand(NButtonBase button, InputCommandType inputCommand)
      {
        this.Command(this.deviceViewModel, m => new Action(() =>
        {
          button.Enabled = false;
          this.ExecuteInputCommand(inputCommand);
          button.Enabled = true;
        })).ClickOn(button);
      }

      // Binds a masked box two-way to a TimeSpan on the view model, formatted as hh:mm:ss to fit
      // the boxes' 00:00:00 mask. Example: one hour thirty minutes shows as 01:30:00, and typed
      // text flows back through the same converter.
      void BindTemporaryMaskedTextBox(NMaskedTextBox textBox, System.Linq.Expressions.Expression<Func<DeviceViewModel, TimeSpan>> property)
      {
        this.Binding(this.deviceViewModel, property)
          .On(textBox, t => t.Text).Converter(new TimeSpanToStringConverter(@"hh\:mm\:ss")).TwoWay();
      }

      // Clicking a type checkbox reruns DisplayOrFilterDevice for that type. That call shows or
      // hides the type's tiles, sets the warning flags and reapplies the search text.
      void BindToggleButtonCommand(NCheckBox checkBox, Type typeOfDevice)
      {
        this.Command(this.deviceViewModel, m => new Action(() =>
        {
          this.DisplayOrFilterDevice(checkBox, typeOfDevice);
        })).ClickOn(checkBox);
      }

      // The button is shown when IsSaltoPPDVisible is set and can be clicked only when IsSaltoPPD
      // is set. The PropertyChanged handler keeps the enabled state current afterwards.
      this.saltoButton.Visibility = ApplicationContext.Current.IsSaltoPPDVisible ? ENVisibility.Visible : ENVisibility.Collapsed;
      this.saltoButton.Enabled = ApplicationContext.Current.IsSaltoPPD;
      ApplicationContext.Current.SaltoPPD.PropertyChanged += this.SaltoPPD_PropertyChanged;

      // Each checkbox is tied to the model type its tiles carry, which DisplayOrFilterDevice tests
      // with IsInstanceOfType.
      BindToggleButtonCommand(this.doorToggleCheckbox, typeof(DoorFieldModel));
      BindToggleButtonCommand(this.relayToggleCheckbox, typeof(RelayFieldModel));
      BindToggleButtonCommand(this.inputToggleCheckbox, typeof(InputFieldModel));

      // Temporary Unlock
      BindTemporaryMaskedTextBox(this.temporaryUnlockMaskedTextBox, m => m.TemporaryUnlockTimer);

      // Activate Relay Temporarily
      BindTemporaryMaskedTextBox(this.temporaryActivateMaskedTextBox, m => m.TemporaryActivateTimer);

      // Input temporary no supervision
      BindTemporaryMaskedTextBox(this.temporaryNoSupervisionMaskedTextBox, m => m.TemporaryNoSupervisionTimer);

      // Doors Commands
      BindDoorCommand(this.lockButton, DoorCommandType.Lock);
      BindDoorCommand(this.unlockButton, DoorCommandType.Unlock);
      BindDoorCommand(this.backToScheduleDoorButton, DoorCommandType.BackToSchedule);
      BindDoorCommand(this.oneTimeAccessButton, DoorCommandType.OneTimeAccess);
      BindDoorCommand(this.setUnlockScheduleButton, DoorCommandType.SetUnlockSchedule);
      BindDoorCommand(this.clearUnlockScheduleButton, DoorCommandType.ClearUnlockSchedule);
      BindDoorCommand(this.temporaryUnlockButton, DoorCommandType.TemporaryUnlock);
      BindDoorCommand(this.armButton, DoorCommandType.ArmEntryReader);
      BindDoorCommand(this.disarmButton, DoorCommandType.DisarmEntryReader);
      BindDoorCommand(this.displayVideoReaderButton, DoorCommandType.DisplayVideo);

      // RelaysCommands
      BindRelayCommand(this.activateButton, RelayCommandType.Activate);
      BindRelayCommand(this.deactivateButton, RelayCommandType.Deactivate);
      BindRelayCommand(this.temporaryActivateButton, RelayCommandType.TemporaryActivate);
      BindRelayCommand(this.backToScheduleRelayButton, RelayCommandType.BackToSchedule);

      // Input Commands
      BindInputCommand(this.normalSupervisionButton, InputCommandType.NormalSupervision);
      BindInputCommand(this.continuousSupervisionButton, InputCommandType.ContinuousSupervision);
      BindInputCommand(this.noSupervisionButton, InputCommandType.NoSupervision);
      BindInputCommand(this.temporaryNoSupervisionButton, InputCommandType.TemporaryNoSupervision);

      // These flags on the view model decide which panel fills the center dock area.
      // DisplayOrFilterDevice and ApplyFilter set them, and the bindings turn them into
      // visibilities.
      this.Binding(this.deviceViewModel, m => m.DisplayNoSelectionWarning)
        .On(this.noSelectionWarning, w => w.Visibility)
        .Converter(new BooleanToENVisibilityConverter(true, false))
        .OneWay();

      this.Binding(this.deviceViewModel, m => m.DisplayNoResultWarning)
        .On(this.noResultWarning, w => w.Visibility)
        .Converter(new BooleanToENVisibilityConverter(true, false))
        .OneWay();

      this.Binding(this.deviceViewModel, m => m.DisplayNoDeviceWarning)
        .On(this.noDeviceLabelPanel, w => w.Visibility)
        .Converter(new BooleanToENVisibilityConverter(true, false))
        .OneWay();

      this.Binding(this.deviceViewModel, m => m.NoDeviceText)
        .On(this.noDeviceLabel, t => t.Text)
        .Converter(textConverter)
        .OneWay();

      this.Binding(this.deviceViewModel, m => m.DisplayDevices)
        .On(this.gridPanel, w => w.Visibility)
        .Converter(new BooleanToENVisibilityConverter(true, false))
        .OneWay();
    }

    /// <summary>
    /// Sets the device item bindings.
    /// </summary>
    private void SetDevicesBindings(IEnumerable<IComponent> componentsToBeUpdated)
    {
      // Connects freshly loaded states to their grid tiles. Tiles are found by comparing their
      // DeviceFieldModel with ==. A component with no tile, or with no entry in the view model's
      // state dictionaries, is skipped. The lookup casts every grid item to DeviceGridViewItem,
      // which holds for the tiles RefreshGridView creates.
      if (componentsToBeUpdated != null)
      {
        foreach (var item in componentsToBeUpdated)
        {
          if (this.gridView.Items.FirstOrDefault(i => ((DeviceGridViewItem)i).DeviceFieldModel == item) is DeviceGridViewItem deviceGridViewItem)
          {
            if (item is DoorFieldModel doorItem)
            {
              // The entry door must have a state before its tile is rebound; the exit door's state
              // is optional.
              if (this.deviceViewModel.AllDoorsStates.TryGetValue(doorItem, out DoorStateItemModel doorState))
              {
                var doorGridItem = (DoorDeviceGridViewItem)deviceGridViewItem;
                // The exit door is looked up with TryGetValue like the entry door; with no state it
                // stays null.
                DoorStateItemModel exitDoorState = null;
                if (doorGridItem.ExitDoor != null)
                {
                  this.deviceViewModel.AllDoorsStates.TryGetValue(doorGridItem.ExitDoor, out exitDoorState);
                }

                if (doorState != null)
                {
                  // Doors that CheckSaltoConfigured accepts get the extra flag on SetBindings; all
                  // other doors get the plain call.
                  if (this.CheckSaltoConfigured((DoorFieldModel)item))
                  {
                    ((DoorDeviceGridViewItem)deviceGridViewItem).SetBindings(doorState, exitDoorState, true);
                  }
                  else
                  {
                    ((DoorDeviceGridViewItem)deviceGridViewItem).SetBindings(doorState, exitDoorState);
                  }
                }
              }
            }
            else if (item is RelayFieldModel relayItem)
            {
              if (this.deviceViewModel.AllRelaysStates.TryGetValue(relayItem, out RelayStateItemModel relayState))
              {
                ((RelayDeviceGridViewItem)deviceGridViewItem).SetBindings(relayState);
              }
            }
            else if (item is InputFieldModel inputItem)
            {
              // Inputs also need a non-null state value, while relay states are passed through as
              // they are found.
              if (this.deviceViewModel.AllInputsStates.TryGetValue(inputItem, out InputStateItemModel inputState) && inputState != null)
              {
                ((InputDeviceGridViewItem)deviceGridViewItem).SetBindings(inputState);
              }
            }

            // The handler is detached before it is attached, so each tile keeps exactly one, even
            // though tiles are rebound on every forced load.
            deviceGridViewItem.RightButtonClicked -= this.GridViewItem_RightButtonClicked;
            deviceGridViewItem.RightButtonClicked += this.GridViewItem_RightButtonClicked;
          }
        }
      }
    }

    /// <summary>
    /// The CheckSaltoConfigured.
    /// </summary>
    /// <param name="doorFieldItem">The doorFieldItem<see cref="DoorFieldModel"/>.</param>
    /// <returns>The <see cref="bool"/>.</returns>
    private bool CheckSaltoConfigured(DoorFieldModel doorFieldItem)
    {
      // This is true only when the door has a positive ExternalType and the operator reports
      // IsSaltoConfigured. If either is false, the door gets the plain binding.
      return doorFieldItem.ExternalType > 0 && ApplicationContext.Current.SmartService.Operator.IsSaltoConfigured;
    }

    /// <summary>
    /// The SetTopButtonsBindings.
    /// </summary>
    private void SetTopButtonsBindings()
    {
      // Wires the action bar to shared models. The door panels and buttons follow the view model's
      // DisplayDoorActionMenu, and the relay and input panels follow their own flags. Each
      // button's Enabled follows the matching context menu item, so the right-click menu and the
      // action bar stay in step when a menu's Update or Reset changes an item.
      var doorMenu = this.contextMenus.DoorContextMenu;
      var relaysMenu = this.contextMenus.RelayContextMenu;
      var inputMenu = this.contextMenus.InputContextMenu;
      var converter = new BooleanToENVisibilityConverter();

      // VIsibility
      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.doorLockPanel, converter);
      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.doorLockUnlockLabel, converter);
      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.lockButton, converter);
      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.unlockButton, converter);
      this.SetEnableBinding(doorMenu.LockDoor, this.lockButton);
      this.SetEnableBinding(doorMenu.UnlockDoor, this.unlockButton);

      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.oneTimeAccessPanel, converter);
      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.oneTimeAccessButton, converter);
      this.SetEnableBinding(doorMenu.OneTimeAccess, this.oneTimeAccessButton);

      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.tempUnlockPanel, converter);
      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.temporaryUnlockButton, converter);
      this.SetEnableBinding(doorMenu.TemporaryUnlock, this.temporaryUnlockButton);

      // The arm panel's visibility comes from the ArmEntryDoor item's ActionButtonVisible, not
      // from DisplayDoorActionMenu.
      this.Binding(doorMenu.ArmEntryDoor, m => m.ActionButtonVisible)
        .On(this.armPanel, w => w.Visibility)
        .Converter(converter)
        .OneWay();
      this.SetEnableBinding(doorMenu.ArmEntryDoor, this.armButton);
      this.SetEnableBinding(doorMenu.ArmEntryDoorSubMenu, this.armButton);
      this.SetEnableBinding(doorMenu.DisarmEntryDoor, this.disarmButton);
      this.SetEnableBinding(doorMenu.DisarmEntryDoorSubMenu, this.disarmButton);

      // The video panel and button are shown only while the DisplayVideo item is enabled. Most
      // other buttons are only disabled when their item is disabled.
      this.SetVisibilityBinding(doorMenu.DisplayVideo, this.displayVideoPanel);
      this.SetVisibilityBinding(doorMenu.DisplayVideo, this.displayVideoReaderButton);
      this.SetEnableBinding(doorMenu.DisplayVideo, this.displayVideoReaderButton);

      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.schedulePanel, converter);
      this.SetVisibilityBinding(doorMenu.SetUnlockSchedule, this.setUnlockScheduleButton);
      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.backToScheduleDoorButton, converter);
      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.scheduleSetClearLabel, converter);
      this.SetWidgetVisiblityBinding(this.deviceViewModel, this.clearUnlockScheduleButton, converter);
      this.SetEnableBinding(doorMenu.BackToSchedule, this.backToScheduleDoorButton);
      this.SetEnableBinding(doorMenu.SetUnlockSchedule, this.setUnlockScheduleButton);
      this.SetEnableBinding(doorMenu.ClearUnlockSchedule, this.clearUnlockScheduleButton);

      // Relay actions share one panel, and input actions share another, so one visibility binding
      // per type is enough.
      this.SetRelayWidgetVisibilityBinding(this.deviceViewModel, this.relayPanel, converter);
      this.SetEnableBinding(relaysMenu.Activate, this.activateButton);
      this.SetEnableBinding(relaysMenu.Deactivate, this.deactivateButton);
      this.SetEnableBinding(relaysMenu.TemporaryActivate, this.temporaryActivateButton);
      this.SetEnableBinding(relaysMenu.BackToSchedule, this.backToScheduleRelayButton);

      this.SetInputWidgetVisibilityBinding(this.deviceViewModel, this.inputPanel, converter);
      this.SetEnableBinding(inputMenu.NormalSupervision, this.normalSupervisionButton);
      this.SetEnableBinding(inputMenu.ContinuousSupervision, this.continuousSupervisionButton);
      this.SetEnableBinding(inputMenu.NoSupervision, this.noSupervisionButton);
      this.SetEnableBinding(inputMenu.TemporaryNoSupervision, this.temporaryNoSupervisionButton);
    }

    /// <summary>
    /// The DisableEntryReaderOrSubMenu.
    /// </summary>
    /// <returns>The <see cref="bool"/>.</returns>
    private bool DisableEntryReaderOrSubMenu()
    {
      // This is true when either the top-level item or its sub-menu twin is enabled. The three
      // helpers below follow the same rule for their own item pairs.
      return this.contextMenus.DoorContextMenu.DisableEntryReader.Enabled || this.contextMenus.DoorContextMenu.DisableEntryReaderSubMenu.Enabled;
    }

    /// <summary>
    /// The EnableEntryReaderOrSubMenu.
    /// </summary>
    /// <returns>The <see cref="bool"/>.</returns>
    private bool EnableEntryReaderOrSubMenu()
    {
      return this.contextMenus.DoorContextMenu.EnableEntryReader.Enabled || this.contextMenus.DoorContextMenu.EnableEntryReaderSubMenu.Enabled;
    }

    /// <summary>
    /// The DisarmEntryOrSubMenu.
    /// </summary>
    /// <returns>The <see cref="bool"/>.</returns>
    private bool DisarmEntryOrSubMenu()
    {
      return this.contextMenus.DoorContextMenu.DisarmEntryDoor.Enabled || this.contextMenus.DoorContextMenu.DisarmEntryDoorSubMenu.Enabled;
    }

    /// <summary>
    /// The ArmEntryOrSubMenu.
    /// </summary>
    /// <returns>The <see cref="bool"/>.</returns>
    private bool ArmEntryOrSubMenu()
    {
      return this.contextMenus.DoorContextMenu.ArmEntryDoor.Enabled || this.contextMenus.DoorContextMenu.ArmEntryDoorSubMenu.Enabled;
    }

    /// <summary>
    /// The FillComboBox.
    /// </summary>
    private async void FillComboBox()
    {
      // Loads the sites and fills the combo box with an "all" entry followed by one entry per
      // site, then selects one entry. Each selection fires DeviceComboBox_SelectedIndexChanged,
      // which loads the grid. Being async void, this method returns to Init at its first await and
      // finishes later.
      try
      {
        // A cancelled load leaves siteList null, so only the "all" entry is added.
        this.siteList = await this.deviceViewModel.GetDataRootsAsync(this.CancellationToken);
      }
      catch (OperationCanceledException)
      {
        // Do nothing
      }

      // Tag 0 marks the "all" entry. The selection handler passes 0 on as the site id and stores
      // it as DefaultSite, and a DefaultSite of 0 selects this entry again on the next load.
      var allItem = new NComboBoxItem()
      {
        Content = new NLabel(SR.AllSitesAndGateways),
        Tag = 0,
      };
      this.deviceComboBox.Items.Add(allItem);

      if (this.siteList != null)
      {
        foreach (var site in this.siteList)
        {
          var item = new NComboBoxItem()
          {
            Content = new NLabel(site.Description),
            Tag = site.Id,
          };

          this.deviceComboBox.Items.Add(item);

          // When a component is to be preselected, the saved default site is ignored and
          // SelectSiteAsync picks the site instead.
          if (!this.selectComponentOnLoad && ApplicationContext.Current.OperatorSpace.Doors.DefaultSite == site.Id)
          {
            this.deviceComboBox.SelectedItem = item;
          }
        }
      }

      if (!this.selectComponentOnLoad)
      {
        // Falls back to the "all" entry when no default site is saved, or when the saved site is
        // no longer in the list.
        if (ApplicationContext.Current.OperatorSpace.Doors.DefaultSite == 0 || this.deviceComboBox.SelectedItem == null)
        {
          this.deviceComboBox.SelectedIndex = 0;
        }
      }
      else
      {
        await this.SelectSiteAsync(this.componentId, this.componentType);
      }
    }

    /// <summary>
    /// The RefreshGridView.
    /// </summary>
    private async Task RefreshGridView(int? ownerId)
    {
      // Loads the doors, relays and inputs of one site and builds a tile for each. It then swaps
      // the tiles into the grid, optionally scrolls to and selects a requested component, and
      // reapplies the type filters and the search text. forceStatusRefreshByScrolling and
      // componentsOnScreen are cleared first because the old tiles and their positions are about
      // to be replaced.
      var gridViewControls = new List<DeviceGridViewItem>();
      var allDevices = new List<IComponent>();

      this.IsBusy = true;

      this.forceStatusRefreshByScrolling = false;
      this.componentsOnScreen = null;

      try
      {
        // The three lists are requested at once and awaited together below, so the three calls
        // overlap.
        var doorListTask = this.deviceViewModel.GetDoorListBySiteAsync(ownerId, this.CancellationToken);
        var relayListTask = this.deviceViewModel.GetRelayListBySiteAsync(ownerId, this.CancellationToken);
        var inputListTask = this.deviceViewModel.GetInputListBySiteAsync(ownerId, this.CancellationToken);
        DeviceGridViewItem itemToSelect = null;

        if (ownerId != null)
        {
          var doorListMultiTask = await this.deviceViewModel.GetDoorListByConnectionAsync(ownerId, this.CancellationToken);
          _ = (await doorListTask).Concat(doorListMultiTask);
        }

        await Task.WhenAll(doorListTask, relayListTask, inputListTask);

        // Doors come first, then relays, then inputs; this is also the tile order in the grid.
        allDevices.AddRange((await doorListTask).Concat(relayListTask.Result).Concat(inputListTask.Result));
        this.deviceViewModel.AllDevices = allDevices;

        foreach (var device in this.deviceViewModel.AllDevices)
        {
          DeviceGridViewItem gridViewItem = null;

          if (device is DoorFieldModel door)
          {
            ControllerPropertiesModel controllerProperties = ApplicationContext.Current.ControllersProperties.GetControllerProperties(door.KtType.GetValueOrDefault());
            // Plain doors whose number is above the controller type's OnboardDoorMax get no tile.
            // The controller type comes from KtType, with null read as its default value.
            if (door.DoorAccess == DoorTypes.Door && door.DoorNumber > controllerProperties.OnboardDoorMax)
            {
              continue;
            }

            // GetExitDoor looks for the exit door paired with this entry door in AllDoors, and the
            // tile shows both doors.
            var exitDoor = this.deviceViewModel.GetExitDoor(this.deviceViewModel.AllDoors, (DoorFieldModel)device, this.CancellationToken);
            gridViewItem = this.CreateControl(() => new DoorDeviceGridViewItem(exitDoor)
            {
              Description = door.Description ?? string.Empty,
              DeviceFieldModel = door,
              Tag = door.Id,
              Pinned = ApplicationContext.Current.OperatorSpace.Doors.IsPinned(door.Id),
              Monitored = ApplicationContext.Current.OperatorSpace.Doors.IsMonitored(door.Id),
            });
          }
          else if (device is RelayFieldModel relay)
          {
            gridViewItem = this.CreateControl(() => new RelayDeviceGridViewItem()
            {
              Description = relay.Description ?? string.Empty,
              DeviceFieldModel = relay,
              Tag = relay.Id,
              Pinned = ApplicationContext.Current.OperatorSpace.Relays.IsPinned(relay.Id),
              Monitored = ApplicationContext.Current.OperatorSpace.Relays.IsMonitored(relay.Id),
            });
          }
          else if (device is InputFieldModel input)
          {
            gridViewItem = this.CreateControl(() => new InputDeviceGridViewItem()
            {
              Description = input.Description ?? string.Empty,
              DeviceFieldModel = input,
              Tag = input.Id,
              Pinned = ApplicationContext.Current.OperatorSpace.Inputs.IsPinned(input.Id),
              Monitored = ApplicationContext.Current.OperatorSpace.Inputs.IsMonitored(input.Id),
            });
          }

          gridViewControls.Add(gridViewItem);

          // A requested component matches either a tile's own id or the id of its exit door.
          // Asking for an exit door therefore selects its entry door's tile.
          if (this.selectComponentOnLoad && (device.Id == this.componentId || (gridViewItem as DoorDeviceGridViewItem)?.ExitDoor?.Id == this.componentId))
          {
            itemToSelect = gridViewItem;
          }

          // The side-element handler is detached before it is attached, so it never runs twice for
          // one click.
          gridViewItem.TooltipDelay = new TimeSpan(0, 0, 1);
          gridViewItem.SideElementClicked -= this.DeviceGridViewItem_SideElementClicked;
          gridViewItem.SideElementClicked += this.DeviceGridViewItem_SideElementClicked;
        }

        // The old tiles are disposed before the new list replaces them.
        this.gridView.Items?.ForEach(control => control.Dispose());
        this.gridView.Items = gridViewControls;
        this.SetTabViewSize();

        // These handlers are detached and then reattached because this method runs on every site
        // change.
        this.TabChanged -= this.DeviceMainView_TabChanged;
        this.TabChanged += this.DeviceMainView_TabChanged;

        this.gridView.SelectionChanged -= this.GridView_SelectionChanged;
        this.gridView.SelectionChanged += this.GridView_SelectionChanged;

        this.gridView.NumberOfItemsInRowChanged -= this.GridView_NumberOfItemsInRowChanged;
        this.gridView.NumberOfItemsInRowChanged += this.GridView_NumberOfItemsInRowChanged;

        this.gridView.Refresh();

        if (itemToSelect != null)
        {
          // Forcing the load makes the selected tile's state, and the states of the scrolled-to
          // set, available before SelectItem triggers GridView_SelectionChanged. That handler
          // reads the states to fill the action bar.
          this.forceStatusRefreshByScrolling = true;
          this.ScrollToOnLoad(this.gridView.GetGridViewItemYPosition(itemToSelect));

          // get the component status for the selected item before showing the menu bar
          await this.LoadComponentsStates(true);
          itemToSelect.SelectItem();

          // This hackery is to force the control to redisplay since it seems the position and
          // bindings aren't working correctly
          this.VScrollValue += 0.01;
          await Task.Delay(1300, this.CancellationToken);
          this.VScrollValue -= 0.01;
          this.forceStatusRefreshByScrolling = false;
        }
      }
      catch (OperationCanceledException)
      {
        // do nothing
      }

      // Each call shows or hides one type's tiles according to its checkbox, and ends by
      // reapplying the search text. These calls run after a cancelled load too.
      this.DisplayOrFilterDevice(this.doorToggleCheckbox, typeof(DoorFieldModel));
      this.DisplayOrFilterDevice(this.inputToggleCheckbox, typeof(InputFieldModel));
      this.DisplayOrFilterDevice(this.relayToggleCheckbox, typeof(RelayFieldModel));

      this.IsBusy = false;
    }

    /// <summary>
    /// The GridView_NumberOfItemsInRowChanged.
    /// </summary>
    /// <param name="sender">The sender<see cref="object"/>.</param>
    /// <param name="e">The e<see cref="EventArgs"/>.</param>
    private void GridView_NumberOfItemsInRowChanged(object sender, EventArgs e)
    {
      // This hackery is to force the control to redisplay since it seems the position and
      // bindings aren't working correctly
      this.VScrollValue -= 0.01;
    }

    /// <summary>
    /// The DeviceMainView_TabChanged.
    /// </summary>
    /// <param name="args">The args<see cref="NEventArgs"/>.</param>
    private void DeviceMainView_TabChanged(NEventArgs args)
    {
      // The available width can change with the tab, so the content height is worked out again.
      this.SetTabViewSize();
    }

    /// <summary>
    /// The SetTabViewSize.
    /// </summary>
    private void SetTabViewSize()
    {
      // Sizes the scrollable content to the grid's desired height for the current width. The 10
      // units of padding are added only when that height is positive, so an empty grid forces a
      // content height of 0.
      var size = this.gridView.DesiredHeightInTabViewBase(this.GetWidget().Width);

      if (size > 0)
      {
        size += 10;
      }

      this.ForceContentSize(0, size);
    }

    /// <summary>
    /// The SearchTextBox_TextBoxChanged.
    /// </summary>
    /// <param name="sender">The sender<see cref="object"/>.</param>
    /// <param name="e">The e<see cref="AutoCompleteEventArgs"/>.</param>
    private void SearchTextBox_TextBoxChanged(object sender, AutoCompleteEventArgs e)
    {
      // Each change of the search text reruns the filter with the new text.
      this.ApplyFilter(e.AutoSearchBoxText);
    }

    /// <summary>
    /// The ApplyFilter.
    /// </summary>
    /// <param name="filterTerm">The filterTerm<see cref="string"/>.</param>
    private void ApplyFilter(string filterTerm)
    {
      // Only tiles whose type checkbox is checked are candidates. Tiles of unchecked types keep
      // the Collapsed visibility that DisplayOrFilterDevice gave them. Each candidate is shown or
      // hidden by matching its description against filterTerm with ContainsIgnore.
      if (this.gridView?.Items != null)
      {
        var filteredItems = new List<GridViewItem>();
        foreach (DeviceGridViewItem gridViewItem in this.gridView.Items)
        {
          if (this.doorToggleCheckbox.Checked && gridViewItem.DeviceFieldModel is DoorFieldModel)
          {
            filteredItems.Add(gridViewItem);
          }
          else if (this.inputToggleCheckbox.Checked && gridViewItem.DeviceFieldModel is InputFieldModel)
          {
            filteredItems.Add(gridViewItem);
          }
          else if (this.relayToggleCheckbox.Checked && gridViewItem.DeviceFieldModel is RelayFieldModel)
          {
            filteredItems.Add(gridViewItem);
          }
        }

        foreach (DeviceGridViewItem item in filteredItems)
        {
          // A null description is turned into an empty string before matching.
          item.Description = string.IsNullOrEmpty(item.Description) ? string.Empty : item.Description;
          item.GetWidget().Visibility = item.Description.ContainsIgnore(filterTerm) ? ENVisibility.Visible : ENVisibility.Collapsed;
        }

        // The no-result warning needs at least one candidate, with every candidate hidden.
        // Example: doors checked and three doors, none matching the term, gives true. No
        // candidates at all gives false, which leaves the no-device and no-selection warnings to
        // explain an empty grid.
        this.deviceViewModel.DisplayNoResultWarning = filteredItems.Any() && filteredItems.All(x => x.Visibility == ENVisibility.Collapsed);
        this.deviceViewModel.DisplayDevices = !this.WarningDisplayed();

        // The visible set has changed, so the on-screen list is dropped and the scroll nudge
        // raises VScrollPositionChanged, which rebuilds it.
        this.componentsOnScreen = null;
        this.VScrollValue -= 0.01;

        this.SetTabViewSize();

        // Unselect items if no longver visible
        if (this.gridView.SelectedItems?.FirstOrDefault()?.Visibility != ENVisibility.Visible)
        {
          // With nothing selected, FirstOrDefault yields null, which is also not Visible. This
          // block therefore also runs with an empty selection and clears the action menu and the
          // menu items.
          this.deviceViewModel.ShowActionMenu(ComponentType.Unknown);
          this.gridView.UnSelectAllItems();
          this.deviceViewModel.SelectedDevices = null;
          this.ResetActionBar();
        }
      }
    }

    /// <summary>
    /// The WarningDisplayed.
    /// </summary>
    /// <returns>The <see cref="bool"/>.</returns>
    private bool WarningDisplayed()
    {
      // If any of the three warnings is on, the grid panel is hidden.
      return this.deviceViewModel.DisplayNoResultWarning || this.deviceViewModel.DisplayNoDeviceWarning || this.deviceViewModel.DisplayNoSelectionWarning;
    }

    /// <summary>
    /// The GetSectionCustomization.
    /// </summary>
    /// <param name="device">The device<see cref="DeviceGridViewItem"/>.</param>
    /// <returns>The <see cref="SectionCustomization"/>.</returns>
    private SectionCustomization GetSectionCustomization(DeviceGridViewItem device)
    {
      // Maps a tile to the per-type operator space that stores its pins and monitoring. Any other
      // component type returns null.
      if (device.DeviceFieldModel is DoorFieldModel)
      {
        return ApplicationContext.Current.OperatorSpace.Doors;
      }
      else if (device.DeviceFieldModel is RelayFieldModel)
      {
        return ApplicationContext.Current.OperatorSpace.Relays;
      }
      else if (device.DeviceFieldModel is InputFieldModel)
      {
        return ApplicationContext.Current.OperatorSpace.Inputs;
      }

      return null;
    }

    /// <summary>
    /// The DeviceComboBox_SelectedIndexChanged.
    /// </summary>
    /// <param name="arg">The arg<see cref="NValueChangeEventArgs"/>.</param>
    private async void DeviceComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
    {
      // Both timers stop and pending work is cancelled before the new site loads, so states from
      // the old grid are not bound to the new one.
      this.refreshDeviceStates?.Stop();
      this.endOfScrolling?.Stop();

      this.Cancel(true);

      var comboBox = (NComboBox)arg.CurrentTargetNode;
      int? siteId = null;
      // Every entry built by FillComboBox carries an int Tag, with 0 for the "all" entry.
      if (comboBox.SelectedItem.Tag != null)
      {
        siteId = (int)comboBox.SelectedItem.Tag;
        ApplicationContext.Current.OperatorSpace.Doors.DefaultSite = siteId.Value;
      }

      // The search is cleared, so the new site's tiles start without a text filter.
      this.searchTextBox.SearchText = string.Empty;

      await this.RefreshGridView(siteId);

      // After the load, a forced state fetch covers the default on-screen set, since
      // componentsOnScreen is null. RefreshDeviceStates then restarts polling.
      this.forceStatusRefreshByScrolling = true;
      this.componentsOnScreen = null;
      this.RefreshDeviceStates();
    }

    /// <summary>
    /// The DeviceGridViewItem_SideElementClicked.
    /// </summary>
    /// <param name="arg">The arg<see cref="NMouseButtonEventArgs"/>.</param>
    private void DeviceGridViewItem_SideElementClicked(NMouseButtonEventArgs arg)
    {
      // The clicked element's UserId says which side control it is, and its Tag holds the tile it
      // belongs to.
      NWidget buttonClicked = (NWidget)arg.CurrentTargetNode;

      if (buttonClicked.UserId == "Pin")
      {
        var device = (DeviceGridViewItem)buttonClicked.Tag;
        var sectionCustomization = this.GetSectionCustomization(device);
        // The pin flag is toggled on the tile first, then saved or removed in the type's operator
        // space by component id.
        device.Pinned = !device.Pinned;
        if (device.Pinned)
        {
          sectionCustomization.AddPinned(device.DeviceFieldModel.Id);
        }
        else
        {
          sectionCustomization.RemovePinned(device.DeviceFieldModel.Id);
        }
      }

      if (buttonClicked.UserId == "Monitored")
      {
        var device = (DeviceGridViewItem)buttonClicked.Tag;
        var sectionCustomization = this.GetSectionCustomization(device);

        // Monitoring a device saves its description along with its id; unmonitoring removes it by
        // id only.
        device.Monitored = !device.Monitored;
        if (device.Monitored)
        {
          sectionCustomization.MonitorDevice(device.DeviceFieldModel.Id, device.Description);
        }
        else
        {
          sectionCustomization.UnmonitorDevice(device.DeviceFieldModel.Id);
        }
      }

      if (buttonClicked.UserId == "FullStatus")
      {
        var device = (DeviceGridViewItem)buttonClicked.Tag;
        if (device.DeviceFieldModel != null)
        {
          // Full status opens by component id alone, and no state refresh follows.
          ContextMenus.ShowFullStatus(device.DeviceFieldModel.Id, this.CancellationToken);
        }
      }
    }

    /// <summary>
    /// The GridViewItem_RightButtonClicked.
    /// </summary>
    /// <param name="sender">The sender<see cref="object"/>.</param>
    /// <param name="e">The e<see cref="NMouseButtonEventArgs"/>.</param>
    private void GridViewItem_RightButtonClicked(object sender, NMouseButtonEventArgs e)
    {
      // Context menus are offered only for a single component type. For a mixed selection, or a
      // tile without a model, the NoOption menu is shown instead. SetContextMenuItems updates the
      // type's menu items from the current selection's states before the menu opens.
      var gridViewItemSender = (DeviceGridViewItem)sender;
      if (gridViewItemSender.DeviceFieldModel != null && !this.deviceViewModel.IsSelectedDevicesMixedTypes())
      {
        this.SetContextMenuItems(gridViewItemSender.DeviceFieldModel);

        if (gridViewItemSender.DeviceFieldModel is DoorFieldModel)
        {
          gridViewItemSender.SetContextMenuItems(this.contextMenus.DoorContextMenu.ContextMenu, true, e);
        }
        else if (gridViewItemSender.DeviceFieldModel is RelayFieldModel)
        {
          gridViewItemSender.SetContextMenuItems(this.contextMenus.RelayContextMenu.ContextMenu, true, e);
        }
        else if (gridViewItemSender.DeviceFieldModel is InputFieldModel)
        {
          gridViewItemSender.SetContextMenuItems(this.contextMenus.InputContextMenu.ContextMenu, true, e);
        }

        // The click handler is detached before it is attached, so each tile keeps only one.
        gridViewItemSender.ContextMenuItemClicked -= this.DeviceGridViewItem_ContextMenuItemClicked;
        gridViewItemSender.ContextMenuItemClicked += this.DeviceGridViewItem_ContextMenuItemClicked;
      }
      else
      {
        gridViewItemSender.SetContextMenuItems(this.contextMenus.NoOptionContextMenu.ContextMenu, true, e, true);
      }
    }

    /// <summary>
    /// The DeviceGridViewItem_ContextMenuItemClicked.
    /// </summary>
    /// <param name="sender">The sender<see cref="object"/>.</param>
    /// <param name="e">The e<see cref="ContextMenuEventArgs"/>.</param>
    private void DeviceGridViewItem_ContextMenuItemClicked(object sender, ContextMenuEventArgs e)
    {
      // Each menu item carries its command as Tag. The tag's type routes the command to door,
      // relay or input execution, and any other tag is ignored.
      switch (e.Item.Tag)
      {
        case DoorCommandType doorCommand:
          this.ExecuteDoorCommand(doorCommand);
          break;
        case RelayCommandType relayCommand:
          this.ExecuteRelayCommand(relayCommand);
          break;
        case InputCommandType inputCommand:
          this.ExecuteInputCommand(inputCommand);
          break;
      }
    }

    /// <summary>
    /// The GridView_SelectionChanged.
    /// </summary>
    /// <param name="sender">The sender<see cref="object"/>.</param>
    /// <param name="e">The e<see cref="IEnumerable{GridViewItem}"/>.</param>
    private async void GridView_SelectionChanged(object sender, IEnumerable<GridViewItem> e)
    {
      // Both timers stop during the update, and polling restarts at the end. ResetActionBar
      // returns all three menus to their reset state before the new selection's states are
      // applied.
      this.refreshDeviceStates?.Stop();
      this.endOfScrolling?.Stop();
      this.ResetActionBar();

      if (e.Any())
      {
        var selectedDevices = new List<IComponent>();
        // Tiles without a model are left out of the selection.
        foreach (var item in e.Where(d => ((DeviceGridViewItem)d).DeviceFieldModel != null))
        {
          selectedDevices.Add(((DeviceGridViewItem)item).DeviceFieldModel);
        }

        this.deviceViewModel.SelectedDevices = selectedDevices;

        if (selectedDevices.Count > 0)
        {
          // Updates the menu items, and through the bindings the action bar buttons, from the
          // states of the new selection.
          this.UpdateContextMenuItems();

          // A mixed selection passes ComponentType.Unknown instead of the first device's type.
          if (!this.deviceViewModel.IsSelectedDevicesMixedTypes())
          {
            this.deviceViewModel.ShowActionMenu(selectedDevices.First().Component);
          }
          else
          {
            this.deviceViewModel.ShowActionMenu(ComponentType.Unknown);
          }

          // For door-only selections, SetTopMenu then adjusts the door buttons' visibility from
          // the doors' states. Only doors that already have a loaded state enter the dictionary.
          if (selectedDevices.First().Component == ComponentType.Door && !this.deviceViewModel.IsSelectedDevicesMixedTypes())
          {
            var selectedGridItem = this.gridView.SelectedItems.Select(d => d);
            var doorDict = this.GetSelectedDoorDict(selectedGridItem.Select(d => (DeviceGridViewItem)d));

            this.SetTopMenu(doorDict);
          }
        }
      }
      else
      {
        this.deviceViewModel.SelectedDevices = null;
        this.deviceViewModel.ShowActionMenu(ComponentType.Unknown);
      }

      this.refreshDeviceStates?.Start();
    }

    /// <summary>
    /// The ResetActionBar.
    /// </summary>
    private void ResetActionBar()
    {
      // Resets every context menu, and the bound action bar buttons follow the reset items.
      this.contextMenus.DoorContextMenu.Reset();
      this.contextMenus.RelayContextMenu.Reset();
      this.contextMenus.InputContextMenu.Reset();
    }

    /// <summary>
    /// The UpdateContextMenuItems.
    /// </summary>
    private void UpdateContextMenuItems()
    {
      // Update the main menu bar
      if (!this.deviceViewModel.IsSelectedDevicesMixedTypes())
      {
        // Runs only for single-type selections. SetContextMenuItems then reads the whole grid
        // selection.
        var selectedGridItem = this.gridView.SelectedItems?.FirstOrDefault();
        this.SetContextMenuItems(((DeviceGridViewItem)selectedGridItem)?.DeviceFieldModel);
      }
    }

    /// <summary>
    /// The SetContextMenuItems.
    /// </summary>
    /// <param name="e">The e<see cref="IComponent"/>.</param>
    private void SetContextMenuItems(IComponent e)
    {
      // Updates the menu for the selection's type from state dictionaries built from
      // gridView.SelectedItems. The type comes from IsSelectedDevicesMixedTypes, and nothing
      // happens when the selection is mixed or the type is null.
      var selectedGridItem = this.gridView.SelectedItems.Select(d => d);

      if (!this.deviceViewModel.IsSelectedDevicesMixedTypes(out ComponentType? selectedDeviceType) && selectedDeviceType != null)
      {
        switch (selectedDeviceType)
        {
          case ComponentType.Door:
            var doorDict = this.GetSelectedDoorDict(selectedGridItem.Select(d => (DeviceGridViewItem)d));

            this.SetSelectedDoorsActions(doorDict);
            break;
          case ComponentType.Relay:
            var relayDict = this.GetSelectedRelayDict(selectedGridItem.Select(d => (DeviceGridViewItem)d));

            this.SetSelectedRelaysActions(relayDict.Values.ToList());
            break;
          case ComponentType.Input:
            var inputDict = this.GetSelectedInputDict(selectedGridItem.Select(d => (DeviceGridViewItem)d));

            this.SetSelectedInputsActions(inputDict.Values.ToList());
            break;
        }
      }
    }

    /// <summary>
    /// The ResetMenu.
    /// </summary>
    /// <param name="isVisible">The isVisible<see cref="bool"/>.</param>
    private void ResetMenu(bool isVisible)
    {
      // Shows or hides all of the door buttons listed here together and puts the schedule label
      // back to its unlock-schedule text. The set and clear schedule buttons are not changed here.
      object visibility = isVisible ? ENVisibility.Visible : ENVisibility.Collapsed;
      this.lockButton.Visibility = (ENVisibility)visibility;
      this.unlockButton.Visibility = (ENVisibility)visibility;
      this.oneTimeAccessButton.Visibility = (ENVisibility)visibility;
      this.temporaryUnlockButton.Visibility = (ENVisibility)visibility;
      this.armButton.Visibility = (ENVisibility)visibility;
      this.disarmButton.Visibility = (ENVisibility)visibility;
      this.backToScheduleDoorButton.Visibility = (ENVisibility)visibility;
      this.doorLockUnlockLabel.Visibility = (ENVisibility)visibility;
      this.scheduleSetClearLabel.Text = SR.UnlockSchedule;
    }

    /// <summary>
    /// The SetTopMenu.
    /// </summary>
    /// <param name="doorDict">The doorDict<see cref="IDictionary{DoorFieldModel, DoorStateItemModel}"/>.</param>
    private void SetTopMenu(IDictionary<DoorFieldModel, DoorStateItemModel> doorDict)
    {
      // All listed door buttons are made visible first. Only a selection made up entirely of
      // KTH_SALTO doors goes on to narrow them.
      this.ResetMenu(true);

      var doorList = new List<DoorFieldModel>();
      var doorListState = new List<DoorStateItemModel>();
      doorList = doorDict.Keys.ToList();
      doorListState = doorDict.Values.ToList();

      if (doorList.All(x => x.KtType == KTTypes.KTH_SALTO))
      {
        // The first selected door's OperationMenu is used as the bit mask for the whole selection.
        var saltoUINT16 = doorListState.FirstOrDefault()?.OperationMenu;

        // Resets visibility and saves relevant actions into list
        // Based on checking if each bit is 1
        this.ResetMenu(false);
        this.SetDefaultSaltoVisibility();
        // A missing or zero mask returns here, leaving every door button and the schedule group
        // hidden.
        if (!saltoUINT16.HasValue || saltoUINT16 == 0)
        {
          return;
        }

        // Convert.ToString with base 2 writes the most significant bit first. Reversing the string
        // puts bit 0 at index 0, so index i holds bit i. Example: mask 5 gives "101", reversed
        // "101", so bits 0 and 2 are set.
        var binaryData = Convert.ToString(saltoUINT16.Value, 2).Reverse().ToArray();
        // Each bit index is cast to SaltoDoorCommandEnum. Only indices up to the highest set bit
        // are visited, so commands on higher bits keep the hidden state set above, and indices
        // with no case are ignored.
        for (int i = 0; i < binaryData.Length; i++)
        {
          switch ((SaltoDoorCommandEnum)i)
          {
            case SaltoDoorCommandEnum.LockDoor:
              this.lockButton.Visibility = this.GetVisibility(binaryData, i);
              this.doorLockUnlockLabel.Visibility = this.lockButton.Visibility;
              break;
            case SaltoDoorCommandEnum.UnlockDoor:
              this.unlockButton.Visibility = this.GetVisibility(binaryData, i);
              this.doorLockUnlockLabel.Visibility = this.lockButton.Visibility;
              break;
            case SaltoDoorCommandEnum.TemporarilyUnlockDoor:
              this.temporaryUnlockButton.Visibility = this.GetVisibility(binaryData, i);
              break;
            case SaltoDoorCommandEnum.OneTimeAccessDoor:
              this.oneTimeAccessButton.Visibility = this.GetVisibility(binaryData, i);
              break;
            case SaltoDoorCommandEnum.BackToSchedule:
              this.backToScheduleDoorButton.Visibility = this.GetVisibility(binaryData, i);
              break;
            case SaltoDoorCommandEnum.ArmDoor:
              this.armButton.Visibility = this.GetVisibility(binaryData, i);
              break;
            case SaltoDoorCommandEnum.DisarmDoor:
              this.disarmButton.Visibility = this.GetVisibility(binaryData, i);
              break;
            case SaltoDoorCommandEnum.SetClearUnlockSchedule:
              // One bit drives the set button, the clear button and their label together.
              this.setUnlockScheduleButton.Visibility = this.clearUnlockScheduleButton.Visibility = this.scheduleSetClearLabel.Visibility = this.GetVisibility(binaryData, i);
              break;
          }
        }
      }
    }

    private void SetDefaultSaltoVisibility()
    {
      // For these doors the schedule group starts hidden and is relabelled TimedSchedule, until
      // the mask turns it back on.
      this.scheduleSetClearLabel.Visibility = ENVisibility.Collapsed;
      this.setUnlockScheduleButton.Visibility = ENVisibility.Collapsed;
      this.clearUnlockScheduleButton.Visibility = ENVisibility.Collapsed;
      this.scheduleSetClearLabel.Text = SR.TimedSchedule;
    }

    /// <summary>
    /// The GetVisibility.
    /// </summary>
    /// <param name="binaryData">The binaryData<see cref="IEnumerable{char}"/>.</param>
    /// <param name="index">The index<see cref="int"/>.</param>
    /// <returns>The <see cref="ENVisibility"/>.</returns>
    private ENVisibility GetVisibility(IEnumerable<char> binaryData, int index)
    {
      // Returns Visible only for '1'. Anything else, including the '\0' that ElementAtOrDefault
      // returns past the end, gives Collapsed.
      return binaryData.ElementAtOrDefault(index) == '1' ? ENVisibility.Visible : ENVisibility.Collapsed;
    }

    /// <summary>
    /// The RefreshDeviceStates.
    /// </summary>
    private async void RefreshDeviceStates()
    {
      // Both timers stop so that no tick fires while the state request is awaited, and polling
      // restarts at the end. With no type checked, no request is made, but polling still resumes.
      this.endOfScrolling?.Stop();
      this.refreshDeviceStates?.Stop();

      bool display = false;
      if (this.doorToggleCheckbox.Checked || this.relayToggleCheckbox.Checked || this.inputToggleCheckbox.Checked)
      {
        display = true;
      }

      if (display)
      {
        try
        {
          // The load is forced when a scroll or a site change asked for it; otherwise only the
          // existing states are updated.
          await this.LoadComponentsStates(this.forceStatusRefreshByScrolling);

          // If one or more items are selected onscreen, make sure the action bar reflects the status.
          this.UpdateContextMenuItems();
        }
        catch (Exception)
        {
          // do nothing if unable to retrieve status
        }
      }

      // Doing asynchronous task, check for null when we return
      if (this.refreshDeviceStates != null)
      {
        this.refreshDeviceStates.Start();
      }
    }

    /// <summary>
    /// The RefreshDeviceStates_Elapsed.
    /// </summary>
    /// <param name="sender">The sender<see cref="object"/>.</param>
    /// <param name="e">The e<see cref="ElapsedEventArgs"/>.</param>
    private void RefreshDeviceStates_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      // The null check skips ticks that were queued before the timers were disposed.
      if (this.refreshDeviceStates != null)
      {
        this.RefreshDeviceStates();
      }
    }

    /// <summary>
    /// The LoadComponentsStates.
    /// </summary>
    /// <param name="forceLoad">The forceLoad<see cref="bool"/>.</param>
    /// <returns>The <see cref="Task"/>.</returns>
    private async Task LoadComponentsStates(bool forceLoad = false)
    {
      // A full load happens when no states exist yet or when forceLoad is set. It picks the
      // components to fetch, replaces AllComponentsStates and rebinds those tiles. Otherwise
      // UpdateComponentsStatesAsync refreshes the states already loaded. Exceptions from the full
      // load reach the caller.
      if (this.deviceViewModel.AllComponentsStates == null || forceLoad)
      {
        // Without a vertical scrollbar, the default set of the first 100 visible tiles is used.
        // With one, the list from the last scroll is used, or the default set when none is stored.
        // Either way the result is the componentsOnScreen list itself, so the additions below also
        // stay in that field.
        var componentsToBeUpdated = !this.HasVScroll ? this.UpdateComponentsOnScreenDefault() : this.componentsOnScreen ?? this.UpdateComponentsOnScreenDefault();
        if (this.deviceViewModel.SelectedDevices != null && this.deviceViewModel.SelectedDevices.Any())
        {
          // Selected devices are added, so their states are loaded for the action bar even when
          // they are scrolled out of view.
          componentsToBeUpdated.AddRange(this.deviceViewModel.SelectedDevices.Except(componentsToBeUpdated));
        }

        // Distinct avoids requesting the same component twice when it appears more than once in
        // the list.
        this.deviceViewModel.AllComponentsStates = await this.deviceViewModel.GetComponentStatesAsync(componentsToBeUpdated.Distinct(), this.CancellationToken);
        // Clearing the flag sends later ticks down the update path until the next scroll or site
        // change.
        this.forceStatusRefreshByScrolling = false;

        this.SetDevicesBindings(componentsToBeUpdated);
      }
      else
      {
        // No need to return any exceptions since this is refreshing the components statuses
        // and it isn't critical that this succeeds.
        try
        {
          await this.deviceViewModel.UpdateComponentsStatesAsync(this.CancellationToken);
        }
        catch
        {
        }
      }
    }

    private List<IComponent> UpdateComponentsOnScreenDefault()
    {
      // Replaces componentsOnScreen with the components of the first 100 visible tiles, plus each
      // paired exit door, so the list can hold up to 200 entries. A null or empty grid gives an
      // empty list.
      var visibleItems = this.gridView.Items?.Where(i => i.Visibility == ENVisibility.Visible)?.ToList();
      this.componentsOnScreen = new List<IComponent>();

      if (visibleItems != null && visibleItems.Any())
      {
        // Get the first 100 items only. No need to probe ahead because we already have everything on the screen + other refreh is forced when we scroll
        for (int i = 0; i < Math.Min(100, visibleItems.Count); i++)
        {
          var gridItem = (DeviceGridViewItem)visibleItems[i];
          this.componentsOnScreen.Add(gridItem.DeviceFieldModel);

          if (gridItem is DoorDeviceGridViewItem { ExitDoor: not null } doorItem)
          {
            this.componentsOnScreen.Add(doorItem.ExitDoor);
          }
        }
      }

      return this.componentsOnScreen;
    }

    /// <summary>
    /// Gets the selected door dictionary.
    /// </summary>
    /// <param name="selectedGridItem">The selected grid item.</param>
    /// <returns>Returns the selected door dictionary.</returns>
    private Dictionary<DoorFieldModel, DoorStateItemModel> GetSelectedDoorDict(IEnumerable<DeviceGridViewItem> selectedGridItem)
    {
      // Builds a door-to-state map for the selected tiles. Non-door tiles and doors with no loaded
      // state are left out, and a null state dictionary gives an empty map. The input and relay
      // versions below follow the same rules.
      var doorDict = new Dictionary<DoorFieldModel, DoorStateItemModel>();
      foreach (var item in selectedGridItem)
      {
        if (item.DeviceFieldModel is DoorFieldModel deviceDoor)
        {
          if (this.deviceViewModel.AllDoorsStates?.ContainsKey(deviceDoor) ?? false)
          {
            doorDict.Add(deviceDoor, this.deviceViewModel.AllDoorsStates[deviceDoor]);
          }
        }
      }

      return doorDict;
    }

    /// <summary>
    /// Gets the selected input dictionary.
    /// </summary>
    /// <param name="selectedGridItem">The selected grid item.</param>
    /// <returns>Returns the selected input dictionary.</returns>
    private Dictionary<InputFieldModel, InputStateItemModel> GetSelectedInputDict(IEnumerable<DeviceGridViewItem> selectedGridItem)
    {
      var inputDict = new Dictionary<InputFieldModel, InputStateItemModel>();
      foreach (var item in selectedGridItem)
      {
        if (item.DeviceFieldModel is InputFieldModel deviceInput)
        {
          if (this.deviceViewModel.AllInputsStates?.ContainsKey(deviceInput) ?? false)
          {
            inputDict.Add(deviceInput, this.deviceViewModel.AllInputsStates[deviceInput]);
          }
        }
      }

      return inputDict;
    }

    /// <summary>
    /// Gets the selected relay dictionary.
    /// </summary>
    /// <param name="selectedGridItem">The selected grid item.</param>
    /// <returns>Returns the selected relay dictionary.</returns>
    private Dictionary<RelayFieldModel, RelayStateItemModel> GetSelectedRelayDict(IEnumerable<DeviceGridViewItem> selectedGridItem)
    {
      var relayDict = new Dictionary<RelayFieldModel, RelayStateItemModel>();
      foreach (var item in selectedGridItem)
      {
        if (item.DeviceFieldModel is RelayFieldModel deviceRelay)
        {
          if (this.deviceViewModel.AllRelaysStates?.ContainsKey(deviceRelay) ?? false)
          {
            relayDict.Add(deviceRelay, this.deviceViewModel.AllRelaysStates[deviceRelay]);
          }
        }
      }

      return relayDict;
    }

    /// <summary>
    /// Sets the selected doors actions.
    /// </summary>
    /// <param name="doorDict">The door dictionary.</param>
    private void SetSelectedDoorsActions(IDictionary<DoorFieldModel, DoorStateItemModel> doorDict)
    {
      // Looks up the exit doors of the selected doors, drops the nulls and keeps those that have a
      // loaded state. This lets the door menu weigh entry and exit door states together.
      var doorStateList = new List<DoorStateItemModel>();
      var doorList = new List<DoorFieldModel>();
      doorList = doorDict.Keys.ToList();
      var exitDoorList = this.deviceViewModel.GetExitDoors(doorList, this.CancellationToken);
      exitDoorList = exitDoorList.Where(x => x != null).ToList();
      if (exitDoorList.Any())
      {
        foreach (var item in exitDoorList)
        {
          if (this.deviceViewModel.AllDoorsStates.TryGetValue(item, out DoorStateItemModel doorState))
          {
            doorStateList.Add(doorState);
          }
        }
      }

      // UpdateAsync receives the entry door states, the entry doors themselves and the exit door
      // states.
      this.contextMenus.DoorContextMenu.UpdateAsync(doorDict.Values.ToList(), doorList, doorStateList, this.CancellationToken);
    }

    /// <summary>
    /// Sets the selected Relays actions.
    /// </summary>
    /// <param name="relayStates">The relay dictionary.</param>
    private void SetSelectedRelaysActions(IEnumerable<RelayStateItemModel> relayStates)
    {
      // Enables or disables the relay menu items from the selected relays' states.
      this.contextMenus.RelayContextMenu.Update(relayStates);
    }

    /// <summary>
    /// Sets the selected Input actions.
    /// </summary>
    /// <param name="inputStates">The input dictionary.</param>
    private void SetSelectedInputsActions(IEnumerable<InputStateItemModel> inputStates)
    {
      // Enables or disables the input menu items from the selected inputs' states.
      this.contextMenus.InputContextMenu.Update(inputStates);
    }

    /// <summary>
    /// The FasterRefreshDeviceStates.
    /// </summary>
    /// <returns>The <see cref="Task"/>.</returns>
    private async Task FasterRefreshDeviceStates()
    {
      try
      {
        // A 500 ms pause before refreshing shows a command's effect sooner than the polling
        // interval would. If the pause is cancelled, the refresh is skipped.
        await Task.Delay(500, this.CancellationToken);
      }
      catch (OperationCanceledException)
      {
        return;
      }

      this.RefreshDeviceStates();
    }

    /// <summary>
    /// The ExecuteDoorCommand.
    /// </summary>
    /// <param name="commandType">The commandType<see cref="DoorCommandType"/>.</param>
    private async void ExecuteDoorCommand(DoorCommandType commandType)
    {
      // FullStatus changes nothing on the device, so it skips the follow-up refresh. The
      // selection's exit doors are passed along with a copy of all door states keyed by
      // IComponent.
      bool isRefresh = commandType != DoorCommandType.FullStatus;
      try
      {
        var exitDoorList = this.deviceViewModel.GetExitDoors(this.deviceViewModel.SelectedDoors, this.CancellationToken);

        // Wait for the call to user commands
        await this.contextMenus.DoorContextMenu.ExecuteCommandAsync(
          this.deviceViewModel.SelectedDoors,
          exitDoorList,
          this.CastDictionary(this.deviceViewModel.AllDoorsStates),
          commandType,
          this,
          this.CancellationToken);
      }
      catch (SmartServiceExceptionBase e)
      {
        // Service errors are shown to the operator, and the finally block still refreshes and
        // clears IsBusy.
        ApplicationContext.Current.WindowManager.ShowError(SR.Error, e.Message);
      }
      finally
      {
        if (isRefresh)
        {
          await this.FasterRefreshDeviceStates();
        }

        this.IsBusy = false;
      }
    }

    /// <summary>
    /// The ExecuteRelayCommand.
    /// </summary>
    /// <param name="commandType">The commandType<see cref="RelayCommandType"/>.</param>
    private async void ExecuteRelayCommand(RelayCommandType commandType)
    {
      // Relay commands receive the selected relay ids, the relay states keyed by IComponent and
      // the first selected relay as an already completed task. Every command except FullStatus is
      // followed by the quicker refresh.
      bool isRefresh = commandType != RelayCommandType.FullStatus;
      try
      {
        // Wait for the call to user commands
        await this.contextMenus.RelayContextMenu.ExecuteCommandAsync(this.deviceViewModel.SelectedRelays.Select(r => r.Id), this.CastDictionary(this.deviceViewModel.AllRelaysStates), commandType, this, this.CancellationToken, Task.FromResult(this.deviceViewModel.SelectedRelays.First() as IComponent));
      }
      catch (SmartServiceExceptionBase e)
      {
        ApplicationContext.Current.WindowManager.ShowError(SR.Error, e.Message);
      }
      finally
      {
        if (isRefresh)
        {
          await this.FasterRefreshDeviceStates();
        }

        this.IsBusy = false;
      }
    }

    /// <summary>
    /// The ExecuteInputCommand.
    /// </summary>
    /// <param name="commandType">The commandType<see cref="InputCommandType"/>.</param>
    private async void ExecuteInputCommand(InputCommandType commandType)
    {
      // This follows the same pattern as the relay commands, using the selected inputs and the
      // input states.
      bool isRefresh = commandType != InputCommandType.FullStatus;

      try
      {
        // Wait for the call to user commands
        await this.contextMenus.InputContextMenu.ExecuteCommandAsync(this.deviceViewModel.SelectedInputs.Select(i => i.Id), this.CastDictionary(this.deviceViewModel.AllInputsStates), commandType, this, this.CancellationToken, Task.FromResult(this.deviceViewModel.SelectedInputs.First() as IComponent));
      }
      catch (SmartServiceExceptionBase e)
      {
        ApplicationContext.Current.WindowManager.ShowError(SR.Error, e.Message);
      }
      finally
      {
        if (isRefresh)
        {
          await this.FasterRefreshDeviceStates();
        }

        this.IsBusy = false;
      }
    }

    /// <summary>
    /// The CastDictionary.
    /// </summary>
    /// <param name="keyValues">The keyValues<see cref="IReadOnlyDictionary{DoorFieldModel, DoorStateItemModel}"/>.</param>
    /// <returns>The <see cref="IReadOnlyDictionary{IComponent, DoorStateItemModel}"/>.</returns>
    public IReadOnlyDictionary<IComponent, DoorStateItemModel> CastDictionary(IReadOnlyDictionary<DoorFieldModel, DoorStateItemModel> keyValues)
    {
      // Copies the pairs into a new dictionary keyed by IComponent, which is what
      // ExecuteCommandAsync expects. If a key equals one already copied, the first pair is kept.
      var pairs = new Dictionary<IComponent, DoorStateItemModel>();

      foreach (var kv in keyValues)
      {
        if (!pairs.ContainsKey(kv.Key))
        {
          pairs.Add(kv.Key, kv.Value);
        }
      }

      return pairs;
    }

    /// <summary>
    /// The CastDictionary.
    /// </summary>
    /// <param name="keyValues">The keyValues<see cref="IReadOnlyDictionary{RelayFieldModel, RelayStateItemModel}"/>.</param>
    /// <returns>The <see cref="IReadOnlyDictionary{IComponent, RelayStateItemModel}"/>.</returns>
    public IReadOnlyDictionary<IComponent, RelayStateItemModel> CastDictionary(IReadOnlyDictionary<RelayFieldModel, RelayStateItemModel> keyValues)
    {
      // Same copy as the door version, here for relay states.
      var pairs = new Dictionary<IComponent, RelayStateItemModel>();

      foreach (var kv in keyValues)
      {
        if (!pairs.ContainsKey(kv.Key))
        {
          pairs.Add(kv.Key, kv.Value);
        }
      }

      return pairs;
    }

    /// <summary>
    /// The CastDictionary.
    /// </summary>
    /// <param name="keyValues">The keyValues<see cref="IReadOnlyDictionary{InputFieldModel, InputStateItemModel}"/>.</param>
    /// <returns>The <see cref="IReadOnlyDictionary{IComponent, InputStateItemModel}"/>.</returns>
    public IReadOnlyDictionary<IComponent, InputStateItemModel> CastDictionary(IReadOnlyDictionary<InputFieldModel, InputStateItemModel> keyValues)
    {
      var pairs = new Dictionary<IComponent, InputStateItemModel>();

      foreach (var kv in keyValues)
      {
        if (!pairs.ContainsKey(kv.Key))
        {
          pairs.Add(kv.Key, kv.Value);
        }
      }

      return pairs;
    }

    /// <summary>
    /// The DisplayOrFilterDevice.
    /// </summary>
    /// <param name="checkBox">The checkBox<see cref="NCheckBox"/>.</param>
    /// <param name="typeOfDevice">The typeOfDevice<see cref="Type"/>.</param>
    private void DisplayOrFilterDevice(NCheckBox checkBox, Type typeOfDevice)
    {
      // The tile pass runs only once the combo box has a selection. Tiles of the given type take
      // the checkbox's state, and tiles that become hidden are removed from the grid selection.
      if (this.deviceComboBox.SelectedIndex >= 0)
      {
        var deviceToUnselect = new List<DeviceGridViewItem>();

        if (this.gridView?.Items != null)
        {
          foreach (DeviceGridViewItem gridViewItem in this.gridView.Items)
          {
            if (typeOfDevice.IsInstanceOfType(gridViewItem.DeviceFieldModel))
            {
              if (checkBox.Checked)
              {
                gridViewItem.GetWidget().Visibility = ENVisibility.Visible;
              }
              else
              {
                gridViewItem.GetWidget().Visibility = ENVisibility.Collapsed;
                deviceToUnselect.Add(gridViewItem);
              }
            }
          }
        }

        this.gridView.UnSelectItems(deviceToUnselect);
      }

      // Picks which center panel is shown. Example: doors checked but IsDoorInSystem false, with
      // relays and inputs unchecked. ShouldDisplayDevice is false and a box is checked, so
      // DisplayNoDeviceWarning is set and the label reads NoDoorInSystem through the text
      // converter.
      if (this.ShouldDisplayDevice())
      {
        this.deviceViewModel.DisplayDevices = true;
        this.deviceViewModel.DisplayNoSelectionWarning = false;
        this.deviceViewModel.DisplayNoDeviceWarning = false;
      }
      else
      {
        // Show Panel Informing User No Device Is SelecTed
        this.deviceViewModel.DisplayDevices = false;
        if (!this.doorToggleCheckbox.Checked && !this.relayToggleCheckbox.Checked && !this.inputToggleCheckbox.Checked)
        {
          this.deviceViewModel.DisplayNoSelectionWarning = true;
          this.deviceViewModel.DisplayNoDeviceWarning = false;
        }
        else
        {
          this.deviceViewModel.DisplayNoDeviceWarning = true;
          this.deviceViewModel.DisplayNoSelectionWarning = false;
        }
      }

      // Reapplies the current search text on top of the new visibility.
      this.ApplyFilter(this.searchTextBox.TextBox.Text);
    }

    /// <summary>
    /// The ShouldDisplayDevice.
    /// </summary>
    /// <returns>The <see cref="bool"/>.</returns>
    private bool ShouldDisplayDevice()
    {
      // This is true when at least one checked type has devices in the system.
      bool displayDoor = this.doorToggleCheckbox.Checked && this.deviceViewModel.IsDoorInSystem;
      bool displayInput = this.inputToggleCheckbox.Checked && this.deviceViewModel.IsInputInSystem;
      bool displayRelay = this.relayToggleCheckbox.Checked && this.deviceViewModel.IsRelayInSystem;
      return displayDoor || displayInput || displayRelay;
    }

    /// <summary>
    /// The SelectSite.
    /// </summary>
    /// <param name="componentId">The componentId<see cref="int"/>.</param>
    /// <param name="componentType">The componentType<see cref="ComponentType"/>.</param>
    /// <returns>The <see cref="Task"/>.</returns>
    private async Task SelectSiteAsync(int componentId, ComponentType componentType)
    {
      // Fetches the requested component to learn its site, then selects that site, which loads the
      // grid. Because selectComponentOnLoad is set, RefreshGridView then finds and selects the
      // component. Any other component type leaves siteId null and falls back to the "all" entry.
      int? siteId = null;
      switch (componentType)
      {
        case ComponentType.Door:
          var doorFieldModel = await ApplicationContext.Current.DoorService.GetAsync(componentId, DoorExtraFieldType.LocationFields | DoorExtraFieldType.State, this.CancellationToken);
          siteId = doorFieldModel.SiteId;
          break;
        case ComponentType.Relay:
          var relayFieldModel = await ApplicationContext.Current.RelayService.GetAsync(componentId, this.CancellationToken, RelayExtraFieldType.LocationFields | RelayExtraFieldType.State);
          siteId = relayFieldModel.SiteId;
          break;
        case ComponentType.Input:
          var inputFieldModel = await ApplicationContext.Current.InputService.GetAsync(componentId, this.CancellationToken, InputExtraFieldType.LocationFields | InputExtraFieldType.State);
          siteId = inputFieldModel.SiteId;
          break;
      }

      if (siteId != null)
      {
        this.SelectSite(siteId.GetValueOrDefault());
      }
      else
      {
        this.deviceComboBox.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// The SelectSite.
    /// </summary>
    /// <param name="siteId">The siteId<see cref="int"/>.</param>
    private void SelectSite(int siteId)
    {
      // Selects the first combo entry whose int Tag equals siteId. If no entry matches, the
      // selection is left as it was.
      foreach (NComboBoxItem item in this.deviceComboBox.Items.ToEnumerable())
      {
        if (item.Tag is int idOfTag && idOfTag == siteId)
        {
          this.deviceComboBox.SelectedItem = item;
          break;
        }
      }
    }

    /// <summary>
    /// The SaltoButton_Click.
    /// </summary>
    /// <param name="arg">The arg<see cref="NEventArgs"/>.</param>
    private void SaltoButton_Click(NEventArgs arg)
    {
      // Opens the encoder window; nothing in this view waits for it.
      PPDEncoderWindowView.OpenPPDEncoderWindow();
    }

    /// <summary>
    /// The SaltoPPD_PropertyChanged.
    /// </summary>
    /// <param name="sender">The sender<see cref="object"/>.</param>
    /// <param name="e">The e<see cref="PropertyChangedEventArgs"/>.</param>
    private void SaltoPPD_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Re-reads IsSaltoPPD on any property change, whichever property changed.
      this.saltoButton.Enabled = ApplicationContext.Current.IsSaltoPPD;
    }

    /// <summary>
    /// The InitializeComponents.
    /// </summary>
    private void InitializeComponents()
    {
      // Builds the layout. The top area holds the filter bar (site combo box, type checkboxes,
      // encoder button and search box) above the action bar. The center dock holds the grid panel
      // and the three warning panels in the same slot, and the Display bindings decide which of
      // them is visible.
      this.menuControlList = new List<NWidget>();
      this.actionBarPanel = new NStackPanel();

      // The search box starts with an empty suggestion set; its FilterChanged event drives
      // ApplyFilter.
      this.searchTextBox = this.CreateControl(() => new AutoCompleteControl(new AutoCompleteSuggestionsModel[] { }, new NWidgetFactory<AutoCompleteSuggestionsModel>(), SR.SearchHint));
      this.searchTextBox.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Right;
      this.searchTextBox.GetWidget().VerticalPlacement = ENVerticalPlacement.Center;
      this.searchTextBox.AutoSearchType = AutoSearchOption.OnTyping;
      this.searchTextBox.FilterChanged += this.SearchTextBox_TextBoxChanged;

      var searchAndPrintStackPanel = new NStackPanel
      {
        HorizontalPlacement = ENHorizontalPlacement.Right,
        VerticalPlacement = ENVerticalPlacement.Center,
        Direction = ENHVDirection.LeftToRight,
      };

      this.saltoButton = new NButton(SR.SaltoPPD)
      {
        Visibility = ENVisibility.Collapsed,
        Margins = new NMargins(0, 0, 10, 0),
        Enabled = false,
      };
      this.saltoButton.Click += this.SaltoButton_Click;

      searchAndPrintStackPanel.Add(this.saltoButton);
      searchAndPrintStackPanel.Add(this.searchTextBox);

      this.deviceComboBox = new NComboBox()
      {
        HorizontalPlacement = ENHorizontalPlacement.Left,
        VerticalPlacement = ENVerticalPlacement.Center,
      };
      // The handler is hooked before FillComboBox runs, so its selection triggers the first grid
      // load.
      this.deviceComboBox.SelectedIndexChanged += this.DeviceComboBox_SelectedIndexChanged;

      // Each type starts checked only when the operator has that menu right (Enable, as the menu reads
      // it), and cannot be toggled otherwise.
      this.doorToggleCheckbox = new CCheckbox(SR.Doors)
      {
        Checked = this.deviceViewModel.Operator.OperationDoorMenu == AccessSimpleRights.Enable,
        Enabled = this.deviceViewModel.Operator.OperationDoorMenu == AccessSimpleRights.Enable,
      };
      this.relayToggleCheckbox = new CCheckbox(SR.Relays)
      {
        Checked = this.deviceViewModel.Operator.OperationRelayMenu == AccessSimpleRights.Enable,
        Enabled = this.deviceViewModel.Operator.OperationRelayMenu == AccessSimpleRights.Enable,
      };
      this.inputToggleCheckbox = new CCheckbox(SR.Inputs)
      {
        Checked = this.deviceViewModel.Operator.OperationInputMenu == AccessSimpleRights.Enable,
        Enabled = this.deviceViewModel.Operator.OperationInputMenu == AccessSimpleRights.Enable,
      };

      // Gridview
      this.gridView = new GridView(true);
      // The grid sits in its own panel, so the DisplayDevices binding can hide the grid as a
      // whole.
      this.gridPanel = new NStackPanel();

      // Stack panel
      var deviceFilterPanel = new NStackPanel()
      {
        Direction = ENHVDirection.LeftToRight,
        HorizontalSpacing = 15,
        HorizontalPlacement = ENHorizontalPlacement.Left,
        VerticalPlacement = ENVerticalPlacement.Center,
      };

      deviceFilterPanel.Add(this.doorToggleCheckbox);
      deviceFilterPanel.Add(this.relayToggleCheckbox);
      deviceFilterPanel.Add(this.inputToggleCheckbox);

      var deviceFilterBar = new NStackPanel()
      {
        Direction = ENHVDirection.LeftToRight,
        FillMode = ENStackFillMode.Full,
        UserClass = "DeviceFilterBar",
      };

      deviceFilterBar.Add(this.deviceComboBox);
      deviceFilterBar.Add(deviceFilterPanel);
      deviceFilterBar.Add(searchAndPrintStackPanel);

      this.CreateActionBar();

      var converter = new AccessSimpleRightsToENVisibilityConverter();
      // A null hardware setup right is read as NoAccess. The converter's object result is turned
      // into ENVisibility with Enum.ToObject. Each type's EditInNewTab item follows the operator's
      // hardware setup right for that type.
      object visible = converter.ConvertTo(this.deviceViewModel.OperatorModel.HardwareSetupDoor ?? AccessSimpleRights.NoAccess, typeof(ENVisibility));
      this.contextMenus.DoorContextMenu.EditInNewTab.Visibility = (ENVisibility)Enum.ToObject(typeof(ENVisibility), visible);

      var widgetConverter = new AccessSimpleRightsToENVisibilityConverter();
      visible = widgetConverter.ConvertTo(this.deviceViewModel.OperatorModel.HardwareSetupRelay ?? AccessSimpleRights.NoAccess, typeof(ENVisibility));
      this.contextMenus.RelayContextMenu.EditInNewTab.Visibility = (ENVisibility)Enum.ToObject(typeof(ENVisibility), visible);

      widgetConverter = new AccessSimpleRightsToENVisibilityConverter();
      visible = widgetConverter.ConvertTo(this.deviceViewModel.OperatorModel.HardwareSetupInput ?? AccessSimpleRights.NoAccess, typeof(ENVisibility));
      this.contextMenus.InputContextMenu.EditInNewTab.Visibility = (ENVisibility)Enum.ToObject(typeof(ENVisibility), visible);

      // topStackPanel keeps 20 units of space between the filter bar and the action bar.
      this.topStackPanel = new NStackPanel()
      {
        VerticalSpacing = 20,
      };
      this.topStackPanel.Add(deviceFilterBar);
      this.topStackPanel.Add(this.actionBarPanel);

      this.centerDockPanel = new NDockPanel()
      {
        HorizontalPlacement = ENHorizontalPlacement.Fit,
        VerticalPlacement = ENVerticalPlacement.Fit,
      };
      this.gridPanel.Add(this.gridView);
      // The grid panel and the warning panels added below share the Center area.
      this.centerDockPanel.Add(this.gridPanel, ENDockArea.Center);

      // Warnings
      this.noSelectionWarning = new NSingleVisiblePanel()
      {
        HorizontalPlacement = ENHorizontalPlacement.Fit,
        VerticalPlacement = ENVerticalPlacement.Fit,
      };
      this.noResultWarning = new NSingleVisiblePanel()
      {
        HorizontalPlacement = ENHorizontalPlacement.Fit,
        VerticalPlacement = ENVerticalPlacement.Fit,
      };
      this.noDeviceLabelPanel = new NSingleVisiblePanel()
      {
        HorizontalPlacement = ENHorizontalPlacement.Fit,
        VerticalPlacement = ENVerticalPlacement.Fit,
      };

      // Devices are filtered out
      this.noDeviceTypeSelected = this.CreateNoDeviceLabel(SR.PleaseSelectOneDevice);
      // Each warning panel holds one centered label; noDeviceLabel's text is replaced at run time
      // by the text converter.
      this.noResultlabel = this.CreateNoDeviceLabel(SR.NoResultsFound);
      this.noDeviceLabel = this.CreateNoDeviceLabel(SR.NoDeviceInSystem);

      this.noSelectionWarning.Add(this.noDeviceTypeSelected);
      this.noDeviceLabelPanel.Add(this.noDeviceLabel);
      this.noResultWarning.Add(this.noResultlabel);
      this.centerDockPanel.Add(this.noSelectionWarning, ENDockArea.Center);
      this.centerDockPanel.Add(this.noDeviceLabelPanel, ENDockArea.Center);
      this.centerDockPanel.Add(this.noResultWarning, ENDockArea.Center);
    }

    /// <summary>
    /// The CreateNoDeviceLabel.
    /// </summary>
    /// <param name="text">The text<see cref="string"/>.</param>
    /// <returns>The <see cref="CH1Label"/>.</returns>
    private CH1Label CreateNoDeviceLabel(string text)
    {
      // Warning labels are centered both ways and use the "Italic" style class.
      return new CH1Label(text)
      {
        HorizontalPlacement = ENHorizontalPlacement.Center,
        VerticalPlacement = ENVerticalPlacement.Center,
        TextAlignment = ENContentAlignment.MiddleCenter,
        UserClass = "Italic",
      };
    }

    /// <summary>
    /// The ResetContextMenus.
    /// </summary>
    private void ResetContextMenus()
    {
      // Resets the menus when contextMenus already exists.
      this.contextMenus?.ResetMenus();
    }

    /// <summary>
    /// The CreateActionBar.
    /// </summary>
    private void CreateActionBar()
    {
      // Locking
      this.doorLockUnlockLabel = new NLabel(SR.Door);
      // Builds every action button and groups them into panels. Their visibility and enabled state
      // are set later by SetTopButtonsBindings and SetTopMenu.
      this.lockButton = new CImageSecondaryButton(CResources.Image_Devices_Status_lock_normal_small_png, SR.Lock)
      {
        InverseImage = CResources.Image_Devices_Status_lock_inverse_small_png,
      };
      this.unlockButton = new CImageSecondaryButton(CResources.Image_Devices_Status_unlock_normal_small_png, SR.Unlock)
      {
        InverseImage = CResources.Image_Devices_Status_unlock_inverse_small_png,
      };
      this.oneTimeAccessButton = new CImageSecondaryButton(CResources.Image_Devices_Status_hourglass_normal_small_png, SR.OneTimeAccess)
      {
        InverseImage = CResources.Image_Devices_Status_hourglass_inverse_small_png,
      };
      this.backToScheduleDoorButton = new CImageSecondaryButton(CResources.Image_Devices_by_schedule_calendar_normal_small_png, SR.BackToSchedule)
      {
        InverseImage = CResources.Image_Devices_by_schedule_calendar_inverse_small_png,
      };

      // schedule
      this.scheduleSetClearLabel = new NLabel(SR.UnlockSchedule);
      // The set and clear schedule buttons start enabled only when the operator's
      // DoorRightUnlockSchedule includes Allowed. A null right is read as the enum's default
      // value.
      this.setUnlockScheduleButton = new CImageSecondaryButton(CResources.Image_Devices_by_schedule_calendar_normal_small_png, SR.Set)
      {
        Enabled = this.deviceViewModel.Operator.DoorRightUnlockSchedule.GetValueOrDefault().HasFlag(AccessSimpleRights.Allowed),
        InverseImage = CResources.Image_Devices_by_schedule_calendar_inverse_small_png,
      };
      this.clearUnlockScheduleButton = new CImageSecondaryButton(CResources.Image_Devices_by_schedule_calendar_normal_small_png, SR.Clear)
      {
        Enabled = this.deviceViewModel.Operator.DoorRightUnlockSchedule.GetValueOrDefault().HasFlag(AccessSimpleRights.Allowed),
        InverseImage = CResources.Image_Devices_by_schedule_calendar_inverse_small_png,
      };

      // Arming
      this.armButton = new CImageSecondaryButton(CResources.Image_Devices_Status_armed_normal_small_png, SR.Arm)
      {
        InverseImage = CResources.Image_Devices_Status_armed_inverse_small_png,
      };
      this.disarmButton = new CImageSecondaryButton(CResources.Image_Devices_Status_disarmed_normal_small_png, SR.Disarm)
      {
        InverseImage = CResources.Image_Devices_Status_disarmed_inverse_small_png,
      };

      // Video
      this.displayVideoReaderButton = new CImageSecondaryButton(CResources.Image_Various_take_video_normal_small_png, SR.DisplayLive)
      {
        InverseImage = CResources.Image_Various_take_video_inverse_small_png,
      };

      // Temporary unlock
      this.temporaryUnlockButton = new CSecondaryButton()
      {
        UserClass = "MapTempButton",
      };
      var temporaryUnlockPanel = new NStackPanel()
      {
        Direction = ENHVDirection.LeftToRight,
        HorizontalSpacing = 10,
      };
      // With PromptChar '0', empty positions show as zeros, so an empty box reads 00:00:00.
      this.temporaryUnlockMaskedTextBox = new NMaskedTextBox()
      {
        Mask = "00:00:00",
        PromptChar = '0',
        UserClass = "MapMaskedTextBox",
      };
      temporaryUnlockPanel.Add(new NLabel(SR.TemporaryUnlock));
      temporaryUnlockPanel.Add(this.temporaryUnlockMaskedTextBox);
      var temporaryUnlockImageBox = new CImageBoxVariable(CResources.Image_Devices_Status_hourglass_normal_small_png)
      {
        UserClass = "TempButtonImage",
        InverseImage = CResources.Image_Devices_Status_hourglass_inverse_small_png,
      };

      // The hourglass image is placed after the label and time box (Box1AfterBox2), 3 units away.
      // The relay and input temporary buttons repeat this layout.
      this.temporaryUnlockButton.Content = new NPairBox(temporaryUnlockImageBox, temporaryUnlockPanel)
      {
        BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
        Spacing = 3,
      };

      // Relays
      this.activateButton = new CImageSecondaryButton(CResources.Image_Devices_Status_activated_normal_small_png, SR.ActivateRelay)
      {
        InverseImage = CResources.Image_Devices_Status_activated_inverse_small_png,
      };
      // The relay button images are fixed at 17 by 17.
      this.activateButton.ImageBox.PreferredSize = new NSize(17, 17);
      this.deactivateButton = new CImageSecondaryButton(CResources.Image_Devices_Status_desactivated_normal_small_png, SR.DeactivateRelay)
      {
        InverseImage = CResources.Image_Devices_Status_desactivated_inverse_small_png,
      };
      this.deactivateButton.ImageBox.PreferredSize = new NSize(17, 17);

      // Temporary activate relay
      this.temporaryActivateButton = new CSecondaryButton()
      {
        UserClass = "MapTempButton",
      };
      var temporaryActivatePanel = new NStackPanel()
      {
        Direction = ENHVDirection.LeftToRight,
        HorizontalSpacing = 10,
      };
      this.temporaryActivateMaskedTextBox = new NMaskedTextBox()
      {
        Mask = "00:00:00",
        PromptChar = '0',
        UserClass = "MapMaskedTextBox",
      };
      var temporaryActivateImageBox = new CImageBoxVariable(CResources.Image_Devices_Status_hourglass_normal_small_png)
      {
        UserClass = "TempButtonImage",
        InverseImage = CResources.Image_Devices_Status_hourglass_inverse_small_png,
      };
      temporaryActivatePanel.Add(new NLabel(SR.Temporarilyactivatedrelay));
      temporaryActivatePanel.Add(this.temporaryActivateMaskedTextBox);
      this.temporaryActivateButton.Content = new NPairBox(temporaryActivateImageBox, temporaryActivatePanel)
      {
        BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
        Spacing = 3,
      };
      this.backToScheduleRelayButton = new CImageSecondaryButton(CResources.Image_Devices_by_schedule_calendar_normal_small_png, SR.BackToSchedule)
      {
        InverseImage = CResources.Image_Devices_by_schedule_calendar_inverse_small_png,
      };

      // Supervision
      this.normalSupervisionButton = new CImageSecondaryButton(CResources.Image_Devices_Status_supervised_normal_small_png, SR.InputNormal)
      {
        InverseImage = CResources.Image_Devices_Status_supervised_inverse_small_png,
      };
      this.continuousSupervisionButton = new CImageSecondaryButton(CResources.Image_Devices_Status_supervised_normal_small_png, SR.InputContinuousSupervision)
      {
        InverseImage = CResources.Image_Devices_Status_supervised_inverse_small_png,
      };
      this.noSupervisionButton = new CImageSecondaryButton(CResources.Image_Devices_Status_supervised_normal_small_png, SR.InputNosupervision)
      {
        InverseImage = CResources.Image_Devices_Status_supervised_inverse_small_png,
      };

      // temporary supervision
      this.temporaryNoSupervisionButton = new CSecondaryButton()
      {
        UserClass = "MapTempButton",
      };
      var temporaryNoSupervisionPanel = new NStackPanel()
      {
        Direction = ENHVDirection.LeftToRight,
        HorizontalSpacing = 10,
      };
      this.temporaryNoSupervisionMaskedTextBox = new NMaskedTextBox()
      {
        Mask = "00:00:00",
        PromptChar = '0',
        UserClass = "MapMaskedTextBox",
      };
      var temporaryNoSupervisionImageBox = new CImageBoxVariable(CResources.Image_Devices_Status_hourglass_normal_small_png)
      {
        UserClass = "TempButtonImage",
        InverseImage = CResources.Image_Devices_Status_hourglass_inverse_small_png,
      };
      temporaryNoSupervisionPanel.Add(new NLabel(SR.InputNoSupervisionTemporarily));
      temporaryNoSupervisionPanel.Add(this.temporaryNoSupervisionMaskedTextBox);
      this.temporaryNoSupervisionButton.Content = new NPairBox(temporaryNoSupervisionImageBox, temporaryNoSupervisionPanel)
      {
        BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
        Spacing = 3,
      };

      // Applies the same left-to-right layout to every button group.
      Action<NStackPanel> panelArrangement = (NStackPanel panel) =>
      {
        panel.Direction = ENHVDirection.LeftToRight;
        panel.HorizontalSpacing = 5;
        panel.HorizontalPlacement = ENHorizontalPlacement.Left;
        panel.VerticalPlacement = ENVerticalPlacement.Center;
      };

      // Arrangement
      this.doorLockPanel = new NStackPanel();
      panelArrangement(this.doorLockPanel);
      this.doorLockPanel.Add(this.doorLockUnlockLabel);
      this.doorLockPanel.Add(this.lockButton);
      this.doorLockPanel.Add(this.unlockButton);

      this.oneTimeAccessPanel = new NStackPanel();
      panelArrangement(this.oneTimeAccessPanel);
      this.oneTimeAccessPanel.Add(this.oneTimeAccessButton);

      this.tempUnlockPanel = new NStackPanel();
      panelArrangement(this.tempUnlockPanel);
      this.tempUnlockPanel.Add(this.temporaryUnlockButton);
      this.tempUnlockPanel.Add(this.backToScheduleDoorButton);

      this.schedulePanel = new NStackPanel();
      panelArrangement(this.schedulePanel);
      this.schedulePanel.Add(this.scheduleSetClearLabel);
      this.schedulePanel.Add(this.setUnlockScheduleButton);
      this.schedulePanel.Add(this.clearUnlockScheduleButton);

      this.armPanel = new NStackPanel();
      panelArrangement(this.armPanel);
      this.armPanel.Add(this.armButton);
      this.armPanel.Add(this.disarmButton);

      this.displayVideoPanel = new NStackPanel();
      panelArrangement(this.displayVideoPanel);
      this.displayVideoPanel.Add(this.displayVideoReaderButton);

      // The door groups are added first, then the relay and input panels. With the RightToLeft
      // direction set below, the first child added appears rightmost, so displayVideoPanel ends up
      // on the far right and inputPanel on the far left.
      this.menuControlList.Add(this.displayVideoPanel);
      this.menuControlList.Add(this.armPanel);
      this.menuControlList.Add(this.schedulePanel);
      this.menuControlList.Add(this.tempUnlockPanel);
      this.menuControlList.Add(this.oneTimeAccessPanel);
      this.menuControlList.Add(this.doorLockPanel);

      this.relayPanel = new NStackPanel();
      panelArrangement(this.relayPanel);
      this.relayPanel.Add(this.activateButton);
      this.relayPanel.Add(this.deactivateButton);
      this.relayPanel.Add(this.temporaryActivateButton);
      this.relayPanel.Add(this.backToScheduleRelayButton);
      this.menuControlList.Add(this.relayPanel);

      this.inputPanel = new NStackPanel();
      panelArrangement(this.inputPanel);
      this.inputPanel.Add(this.normalSupervisionButton);
      this.inputPanel.Add(this.continuousSupervisionButton);
      this.inputPanel.Add(this.noSupervisionButton);
      this.inputPanel.Add(this.temporaryNoSupervisionButton);
      this.menuControlList.Add(this.inputPanel);

      foreach (var c in this.menuControlList)
      {
        this.actionBarPanel.Add(c);
      }

      // The action bar's groups are spaced 30 units apart.
      this.actionBarPanel.UserClass = "DeviceActionBar";
      this.actionBarPanel.Direction = ENHVDirection.RightToLeft;
      this.actionBarPanel.HorizontalSpacing = 30;
    }

    /// <summary>
    /// Binds the enabled state of a widget to a context menu item.
    /// </summary>
    /// <param name="contextMenu">The contextMenu<see cref="ContextMenuItemModel"/>.</param>
    /// <param name="widget">The widget<see cref="NWidget"/>.</param>
    private void SetEnableBinding(ContextMenuItemModel contextMenu, NWidget widget)
    {
      // The binding is one-way: the widget copies the menu item's Enabled and never writes back to
      // it.
      this.Binding(contextMenu, m => m.Enabled)
        .On(widget, b => b.Enabled)
        .OneWay();
    }

    /// <summary>
    /// Binds the visibility of a widget to the enabled state of a context menu item.
    /// </summary>
    /// <param name="contextMenu">The contextMenu<see cref="ContextMenuItemModel"/>.</param>
    /// <param name="widget">The widget<see cref="NWidget"/>.</param>
    private void SetVisibilityBinding(ContextMenuItemModel contextMenu, NWidget widget)
    {
      // A disabled menu item hides the widget instead of only disabling it.
      this.Binding(contextMenu, m => m.Enabled)
        .On(widget, b => b.Visibility)
        .Converter(new BooleanToENVisibilityConverter(true, false))
        .OneWay();
    }

    /// <summary>
    /// Binds the visibility of a widget to the door action menu display.
    /// </summary>
    /// <param name="model">The model<see cref="DeviceViewModel"/>.</param>
    /// <param name="widget">The widget<see cref="NWidget"/>.</param>
    /// <param name="converter">The converter<see cref="TypeConverter"/>.</param>
    private void SetWidgetVisiblityBinding(DeviceViewModel model, NWidget widget, TypeConverter converter)
    {
      // Shared by all door widgets whose visibility follows the view model's door action menu
      // flag.
      this.Binding(model, m => m.DisplayDoorActionMenu)
        .On(widget, b => b.Visibility)
        .Converter(converter)
        .OneWay();
    }

    /// <summary>
    /// Binds the visibility of a widget to the input action menu display.
    /// </summary>
    /// <param name="model">The model<see cref="DeviceViewModel"/>.</param>
    /// <param name="widget">The widget<see cref="NWidget"/>.</param>
    /// <param name="converter">The converter<see cref="TypeConverter"/>.</param>
    private void SetInputWidgetVisibilityBinding(DeviceViewModel model, NWidget widget, TypeConverter converter)
    {
      // Input widgets follow DisplayInputActionMenu through the converter given by the caller.
      this.Binding(model, m => m.DisplayInputActionMenu)
        .On(widget, b => b.Visibility)
        .Converter(converter)
        .OneWay();
    }

    /// <summary>
    /// Binds the visibility of a widget to the relay action menu display.
    /// </summary>
    /// <param name="model">The model<see cref="DeviceViewModel"/>.</param>
    /// <param name="widget">The widget<see cref="NWidget"/>.</param>
    /// <param name="converter">The converter<see cref="TypeConverter"/>.</param>
    private void SetRelayWidgetVisibilityBinding(DeviceViewModel model, NWidget widget, TypeConverter converter)
    {
      // Relay widgets follow DisplayRelayActionMenu through the converter given by the caller.
      this.Binding(model, m => m.DisplayRelayActionMenu)
        .On(widget, b => b.Visibility)
        .Converter(converter)
        .OneWay();
    }
  }
}
