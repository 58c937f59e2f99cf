/*
 * Runs the intrusion operation tab: a site combo box, three checkboxes that show or hide
 * partitions, virtual keypads and zones, a search box, an action bar and a grid of component
 * items. Created fills the site list, and selecting a site makes RefreshGridView load the
 * components through IntrusionMainViewModel, rebuild the grid, reapply the toggles and the search
 * filter, and restart the refresh timer. Each timer tick is dispatched to the UI thread and goes
 * through RefreshComponentStates, which stops both timers, loads or updates component states and
 * then restarts the periodic timer. Scrolling records which components are visible and arms a
 * second timer, so their states are fetched after the scroll position settles. Selection drives
 * the action bar and the right-click menus; a command sent from either path is followed by a
 * refresh 500 ms later.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.Configuration;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Intrusion.GridViewItems;
using Renvenor.Entrapass.Web.UI.PlatformDependent;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion
{
    /// <summary>
    /// Tab view whose state is spread over its fields: the two timers, the flag and list that pick
    /// which components get their states loaded, and the widgets built once in
    /// InitializeComponents.
    /// </summary>
    public class IntrusionMainView : TabViewBase
    {
        #region Members

        /// <summary>
        /// Periodic state refresh. Started in Resume, after a grid rebuild and at the end of every
        /// refresh pass; stopped in Pause, while scrolling, while a selection is processed and at
        /// the start of each refresh pass.
        /// </summary>
        private System.Timers.Timer refreshComponentStates;
        /// <summary>
        /// Armed by the scroll handler after it stops the timer, so every scroll change restarts
        /// its countdown. Its tick only reaches the refresh once the position has stayed unchanged
        /// for one full DevicesEndOfUserScrolling interval.
        /// </summary>
        private System.Timers.Timer endOfScrolling;

        private IntrusionMainViewModel viewModel;
        /// <summary>
        /// Last operations list fetched for a gateway, overwritten both by the right-click handler
        /// and by ResetActionBar.
        /// </summary>
        private IEnumerable<OperationInfoModel> operationList;

        /// <summary>
        /// Menus that the view's own handlers update with operation lists and use to execute
        /// commands for the selected components.
        /// </summary>
        private ContextMenus contextMenus;

        /// <summary>
        /// When true, LoadComponentsStates does a full fetch for the components on screen instead
        /// of an incremental update. It is set by scrolling and by a site change, and cleared after
        /// each full fetch.
        /// </summary>
        private bool forceStatusRefreshByScrolling = false;

        /// <summary>
        /// Components whose states a full fetch requests. Null means "recompute":
        /// LoadComponentsStates then falls back to UpdateComponentsOnScreenDefault, which refills
        /// this field.
        /// </summary>
        private List<IComponent> componentsOnScreen;

        private NComboBox sitesComboBox;
        private CCheckbox partitionToggleCheckbox;
        private CCheckbox virtualKeypadToggleCheckbox;
        private CCheckbox zoneToggleCheckbox;
        private AutoCompleteControl searchTextBox;
        private NStackPanel topStackPanel;
        private NStackPanel centerStackPanel;
        private NStackPanel actionBarPanel;
        private GridView gridView;
        private NStackPanel gridPanel;
        /// <summary>
        /// These three warning panels and the grid panel get their Visibility from view model flags
        /// through the bindings in InitializeBindings, so code sets the flags rather than the
        /// panels.
        /// </summary>
        private NStackPanel noSelectionWarning;
        private CH1Label noComponentLabel;
        private NSingleVisiblePanel noComponentLabelPanel;
        private NSingleVisiblePanel noResultsFoundLabelPanel;
        private CH1Label noResultsFoundLabel;

        #endregion

        /// <summary>
        /// The order of the calls below matters: InitializeComponents creates the widgets that the
        /// bindings and commands then attach to.
        /// </summary>
        public IntrusionMainView() :
            base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Intrusion))
        {
            //Create the scrollable main view
            this.IsScrollable = true;
            // Fires when the whole tab's vertical scroll changes; the handler records the range of
            // visible components for the next full state fetch.
            this.VScrollPositionChanged += this.DeviceMainView_VScrollPositionChanged;

            this.viewModel = new IntrusionMainViewModel(GetContextMenus());
            this.contextMenus = GetContextMenus();

            // System.Timers.Timer raises Elapsed on a thread-pool thread because no
            // SynchronizingObject is set, so each tick is queued to the UI thread, where the
            // widgets and the component lists are used. Both timers share one handler, which
            // stops both before loading.
            this.refreshComponentStates = new System.Timers.Timer()
            {
                Interval = ApplicationContext.Current.ServerSettings.ComponentStatesDelayBetweenCalls.TotalMilliseconds
            };
            this.refreshComponentStates.Elapsed += (s, args) => this.Dispatcher.InvokeAsync(() => this.RefreshComponentStates_Elapsed(s, args));

            this.endOfScrolling = new System.Timers.Timer()
            {
                Interval = ApplicationContext.Current.ServerSettings.DevicesEndOfUserScrolling.TotalMilliseconds
            };
            // The end-of-scrolling timer uses the same refresh handler as the periodic one. That
            // handler checks refreshComponentStates for null, so ticks already queued to the
            // dispatcher after disposal do nothing.
            this.endOfScrolling.Elapsed += (s, args) => this.Dispatcher.InvokeAsync(() => this.RefreshComponentStates_Elapsed(s, args));

            this.InitializeComponents();

            this.InitializeBindings();

            this.InitializeCommands();
            this.SetTopButtonsBindings();

            // When a device stops being monitored from another part of the application, the
            // matching grid item has its monitored icon cleared. The same handler serves all three
            // collections.
            ApplicationContext.Current.OperatorSpace.Zones.RemovedFromMonitored += this.RemovedFromMonitored;
            ApplicationContext.Current.OperatorSpace.Partitions.RemovedFromMonitored += this.RemovedFromMonitored;
            ApplicationContext.Current.OperatorSpace.VirtualKeypads.RemovedFromMonitored += this.RemovedFromMonitored;
        }

        #region Help

        public override string Help 
        {
            // The getter always returns the intrusion help path, whatever was set; the setter only
            // forwards the value to the base class.
            get
            {
                return GetHelpFilePath.IntrusionView;
            }
            set
            {
                base.Help = value;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Scroll event that triggers when we scroll the whole view to get all the components that are on screen in order to pass them to the refresh method.
        /// </summary>
        private void DeviceMainView_VScrollPositionChanged(Nevron.Nov.Dom.NValueChangeEventArgs arg) 
        {
            // retrieve the GridViewItems that are visible on screen
            var itemsOnScreen = this.gridView.Items.Where(i => i.Visibility == Nevron.Nov.UI.ENVisibility.Visible)?.ToList();

            // Items collapsed by the toggles or the search filter are excluded, so the indices
            // computed below count visible items only.
            if (itemsOnScreen != null && itemsOnScreen.Any())
            {
                // stop quick refresh
                this.endOfScrolling.Stop();

                // The event target is assumed to be the vertical scroll bar, and its parent the
                // scroll content whose Height is the viewport height.
                NVScrollBar verticalScrollBar = (NVScrollBar)arg.CurrentTargetNode;
                NScrollContent scrollContent = (NScrollContent)verticalScrollBar.ParentNode;

                // scroll bar value i.e. we slide it up and down
                double scrollBarValue = verticalScrollBar.Value;

                // Every item is taken to have the first visible item's height, which serves as the
                // row height.
                double singleItemHeight = itemsOnScreen.First().GridItemHeight();

                // get how many items can fit on the screen and account for margin on the gridView
                double itemsOnScreenCount = Math.Floor((scrollContent.Height - 20d) / Convert.ToDouble(singleItemHeight, CultureInfo.InvariantCulture) * this.gridView.NumberOfItemsInRow);

                // Worked example: row height 100, viewport 520 and 4 items per row give (520 - 20)
                // / 100 * 4 = 20 items that fit. A scroll value of 250 gives ceil(2.5) - 1 = 2
                // rows scrolled past, so the start index is 2 * 4 = 8. One row is subtracted so
                // that a partly visible top row is included.
                int startItemOnScreen = (int)(Math.Max(0, Math.Ceiling(scrollBarValue / singleItemHeight) - 1)) * this.gridView.NumberOfItemsInRow;

                // The first operand reduces to the visible item count, and the second adds one
                // extra row beyond what fits. Continuing the example with 50 visible items gives
                // min(50, 8 + 20 + 4) = 32, so items 8 to 31 are collected.
                double endItemOnScreen = Math.Min(startItemOnScreen + (itemsOnScreen.Count() - startItemOnScreen), startItemOnScreen + itemsOnScreenCount + this.gridView.NumberOfItemsInRow);

                // A fresh list replaces the one from the previous scroll event, so only the
                // current range is fetched.
                this.componentsOnScreen = new List<IComponent>();

                // stop the regular refresh while scrolling
                this.refreshComponentStates?.Stop();

                for (int i = startItemOnScreen; i < endItemOnScreen; i++)
                {
                    IntrusionGridViewItem gridViewItem = (IntrusionGridViewItem)itemsOnScreen[i];
                    this.componentsOnScreen.Add(gridViewItem.DeviceFieldModel);
                }
                // Makes the next state load a full fetch for exactly this range, instead of an
                // incremental update of the states already held.
                this.forceStatusRefreshByScrolling = true;
                // we finished scrolling change the quick refresh to a delay
                this.endOfScrolling.Start();
            }
        }

        #endregion

        #region Overrides of TabViewBase methods

        /// <summary>
        /// Returns the top widget from the TabViewBase.
        /// </summary>
        public override NWidget GetTopWidget()
        {
            return this.topStackPanel;
        }

        /// <summary>
        /// Returns the center widget from the TabViewBase.
        /// </summary>
        public override NWidget GetCenterWidget()
        {
            return this.centerStackPanel;
        }

        /// <summary>
        /// Fill the combo box from the view model.
        /// Handle here InvalidOperationException from modal dialogs and relogin.
        /// </summary>
        public override async void Created()
        {
            // FillComboBox selects an entry, and DeviceComboBox_SelectedIndexChanged, which is
            // subscribed to SelectedIndexChanged, performs the first grid load. An
            // OperationCanceledException from a cancelled dialog or a relogin is swallowed here.
            try
            {
                // wrap entire method in try/catch to handle cancel operation and relogin
                await FillComboBox();
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
            finally
            {
                // Busy state is cleared on success and on cancellation alike, so the tab is not
                // left blocked.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Stops the monitoring timer.
        /// </summary>
        public override void Pause()
        {
            base.Pause();

            // Both timers are stopped, so no state requests are sent while the tab is paused.
            this.refreshComponentStates?.Stop();
            this.endOfScrolling?.Stop();
        }

        /// <summary>
        /// Starts the monitoring timer.
        /// Warns the user for missing features.
        /// </summary>
        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            // deal with virtual keyboard status updates 
            VirtualKeyPadDriversAndVersionCheck();

            // Only the periodic timer is restarted; the end-of-scrolling timer is armed only by
            // scrolling.
            this.refreshComponentStates.Start();
        }

        protected override void DisposeManagedResources()
        {
            // First stop asynchronous operations which may conflict with disposing the widget - if any started during this view's lifetime.
            Cancel(false);

            // Each timer is stopped, disposed and then set to null. The null is what
            // RefreshComponentStates_Elapsed checks, and the null-conditional calls elsewhere
            // tolerate it.
            if (this.refreshComponentStates != null)
            {
                this.refreshComponentStates.Stop();
                this.refreshComponentStates.Dispose();
                this.refreshComponentStates = null;
            }

            if (this.endOfScrolling != null)
            {
                this.endOfScrolling.Stop();
                this.endOfScrolling.Dispose();
                this.endOfScrolling = null;
            }

            // Base disposal runs last, after the timers can no longer schedule work on this view.
            base.DisposeManagedResources();
        }

        #endregion

        #region Private methods

        private void InitializeBindings()
        {
            // Each binding is one-way, from view model to widget: a view model flag becomes the
            // panel's Visibility through the boolean-to-visibility converter.
            var partitionBinding = this.Binding(this.viewModel, m => m.DisplayNoSelectionWarning).On(this.noSelectionWarning, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
            var noComponentPanelBinding = this.Binding(this.viewModel, m => m.DisplayNoComponentWarning).On(this.noComponentLabelPanel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
            var noResultsFoundBinding = this.Binding(this.viewModel, m => m.DisplayNoResultsFoundWarning).On(this.noResultsFoundLabelPanel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

            // The converter ignores the bound value and builds the text from the checkbox states.
            // With exactly one checkbox checked it names that component type; for example, zones
            // alone gives SR.NoZones. Any other combination gives SR.NoIntrusion.
            var noComponentTextConverter = new FuncConverter<string>(() =>
            {
                bool noPartitions = this.partitionToggleCheckbox.Checked && !this.virtualKeypadToggleCheckbox.Checked && !this.zoneToggleCheckbox.Checked;
                bool noVirtualKeypads = !this.partitionToggleCheckbox.Checked && this.virtualKeypadToggleCheckbox.Checked && !this.zoneToggleCheckbox.Checked;
                bool noZones = !this.partitionToggleCheckbox.Checked && !this.virtualKeypadToggleCheckbox.Checked && this.zoneToggleCheckbox.Checked;

                if (noPartitions)
                {
                    return SR.NoPartitions;
                }
                if (noVirtualKeypads)
                {
                    return SR.NoVirtualKeypads;
                }
                if (noZones)
                {
                    return SR.NoZones;
                }
                return SR.NoIntrusion;
            });
            // Whatever NoComponentText holds, the label shows the text produced by the converter
            // above.
            var deviceNoComponentTextBinding = this.Binding(this.viewModel, m => m.NoComponentText).On(this.noComponentLabel, t => t.Text).Converter(noComponentTextConverter).OneWay();

            var devicePanelBinding = this.Binding(this.viewModel, m => m.DisplayComponents).On(this.gridPanel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
        }

        /// <summary>
        /// Sets the selected and pinned buttons bindings. Fast enough to bind them all when the view is displaying
        /// </summary>
        private void SetComponentsBindings(IEnumerable<IComponent> componentsToBeUpdated)
        {
            // A null sequence leaves every item untouched. Each component is matched to its grid
            // item by reference equality on DeviceFieldModel, and components with no grid item are
            // skipped.
            if (componentsToBeUpdated != null)
            {
                foreach (var item in componentsToBeUpdated)
                {
                    GridViewItem currentGridViewItem = this.gridView.Items.FirstOrDefault(i => ((IntrusionGridViewItem)i).DeviceFieldModel == item); ;

                    if (currentGridViewItem != null)
                    {
                        if (item is PartitionFieldModel)
                        {
                            // A fresh item view model is bound only when the state dictionary of
                            // that type has an entry for the component. Without one, the item
                            // keeps its previous binding.
                            if (this.viewModel.AllPartitionsStates.TryGetValue((PartitionFieldModel)item, out PanelComponentStateItemModel partitionState))
                            {
                                var partitionItemViewModel = new PartitionGridViewItemViewModel(partitionState, false);
                                ((PartitionGridViewItem)currentGridViewItem).InitializeBindings(partitionItemViewModel);
                            }
                        }
                        else if (item is VirtualKeypadFieldModel)
                        {
                            if (this.viewModel.AllVirtualKeypadsStates.TryGetValue((VirtualKeypadFieldModel)item, out PanelComponentStateItemModel virtualKeypadState))
                            {
                                var virtualKeypadItemViewModel = new VirtualKeypadGridViewItemViewModel(virtualKeypadState);
                                ((VirtualKeypadGridViewItem)currentGridViewItem).InitializeBindings(virtualKeypadItemViewModel);
                            }
                        }
                        else if (item is ZoneFieldModel)
                        {
                            if (this.viewModel.AllZonesStates.TryGetValue((ZoneFieldModel)item, out PanelComponentStateItemModel zoneState))
                            {
                                var zoneItemViewModel = new ZoneGridViewItemViewModel(zoneState, false);
                                ((ZoneGridViewItem)currentGridViewItem).InitializeBindings(zoneItemViewModel);
                            }
                        }
                        // Removing before adding keeps exactly one subscription, even though this
                        // method runs on every full state load for the same items.
                        currentGridViewItem.RightButtonClicked -= this.GridViewItem_RightButtonClicked;
                        currentGridViewItem.RightButtonClicked += this.GridViewItem_RightButtonClicked;
                    }
                }
            }
        }

        private void BindActionButtonCommand(NButton button, int actionValue)
        {
            // The action value is captured in the lambda; a click runs
            // ExecuteInstrusionComponentCommand for every selected component with that value. The
            // async lambda runs as a fire-and-forget Action.
            var setCommand = this.Command(this.viewModel, m => new Action(async () => { await this.ExecuteInstrusionComponentCommand(actionValue); })).ClickOn(button, /*enableSwitching*/false);
        }

        private void BindActionButtonCommandVirtualKeypad(NButton button, int id)
        {
            // For virtual keypads the button carries the keypad's id instead of an action value,
            // and the click goes straight to the keypad context menu's synchronous ExecuteCommand.
            var setCommand = this.Command(this.viewModel, m => new Action(() => { this.contextMenus.IntrusionVirtualKeypadContextMenu.ExecuteCommand(id, this.CancellationToken); })).ClickOn(button, /*enableSwitching*/false);
        }

        private void InitializeCommands()
        {
            // Binds a checkbox click to DisplayOrFilterComponent for one model type, with
            // switching enabled, unlike the action buttons.
            void BindToggleButtonCommand(NCheckBox checkBox, Type typeOfDevice)
            {
                var setCommand = this.Command(this.viewModel, m => new Action(() => { this.DisplayOrFilterComponent(checkBox, typeOfDevice); })).ClickOn(checkBox, /*enableswitching*/true);
            }

            BindToggleButtonCommand(partitionToggleCheckbox, typeof(PartitionFieldModel));
            BindToggleButtonCommand(virtualKeypadToggleCheckbox, typeof(VirtualKeypadFieldModel));
            BindToggleButtonCommand(zoneToggleCheckbox, typeof(ZoneFieldModel));
        }

        private void SetTopButtonsBindings()
        {
            var partitionContextMenu = this.contextMenus.IntrusionPartitionContextMenu;
            var virtualKeypadContextMenu = this.contextMenus.IntrusionVirtualKeypadContextMenu;
            var zoneContextMenu = this.contextMenus.IntrusionZoneContextMenu;

            var compareToVisibilityConverter = new BooleanToENVisibilityConverter();
        }

        private async Task FillComboBox()
        {
            // Load the Sites.
            IEnumerable<DataRootModel> dataRoots = await this.viewModel.GetDataRootsAsync(this.CancellationToken);

            // The "all sites" entry uses Tag 0, so choosing it loads data for owner id 0 and
            // stores 0 as the default site.
            var allOption = new NComboBoxItem()
            {
                Content = new NLabel(SR.AllSitesAndGateways),
                Tag = 0
            };
            this.sitesComboBox.Items.Add(allOption);

            foreach (DataRootModel site in dataRoots)
            {
                var option = new NComboBoxItem()
                {
                    Content = new NLabel(site.Description),
                    Tag = site.Id
                };

                this.sitesComboBox.Items.Add(option);
                // The site stored as DefaultSite, which the selection handler updates, is
                // preselected when it is still in the list.
                if (ApplicationContext.Current.OperatorSpace.Intrusion.DefaultSite == site.Id)
                {
                    this.sitesComboBox.SelectedItem = option;
                }
            }

            // Falls back to the first entry when the saved default is 0 or no longer exists.
            // Example: DefaultSite 7 with no site 7 leaves SelectedItem null, so index 0 is
            // chosen.
            if (ApplicationContext.Current.OperatorSpace.Intrusion.DefaultSite == 0 || this.sitesComboBox.SelectedItem is null)
            {
                this.sitesComboBox.SelectedIndex = 0;
            }
        }

        private async void DeviceComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            // The refresh timer is stopped and pending work is cancelled before the grid is
            // rebuilt for the new selection.
            this.refreshComponentStates?.Stop();

            this.Cancel(true);

            // Reload all device the view model, based on the box selection
            NComboBox device = (NComboBox)arg.CurrentTargetNode;

            // Selection can be changed from virtual panels / normal panels section, which also manages the comboBox
            int? deviceId = null;

            // With a null Tag, deviceId stays null, DefaultSite is not changed and RefreshGridView
            // does nothing, because it only acts when an id is present.
            if (device.SelectedItem.Tag != null)
            {
                deviceId = (int?)device.SelectedItem.Tag;
                // Saving the choice lets the next FillComboBox preselect this site.
                ApplicationContext.Current.OperatorSpace.Intrusion.DefaultSite = deviceId.Value;
            }

            // Shows the items on screen asap, positions the scroll to the initial state;
            await RefreshGridView(deviceId);

            // Force a refresh of the loaded items on screen 
            this.forceStatusRefreshByScrolling = true;
            // Clearing the list makes the forced full fetch use the default set of visible items,
            // not the range from the previous site's scroll position.
            this.componentsOnScreen = null;

            // Call the refresh method
            this.RefreshComponentStates();

            // The search text is cleared after the new site's items are loaded.
            this.searchTextBox.SearchText = string.Empty;
        }

        private void SearchTextBox_TextBoxChanged(object sender, AutoCompleteEventArgs e)
        {
            // Make a modification on the NTextBox and checkbox state
            this.ApplyFilter(e.AutoSearchBoxText);
        }

        private void ApplyFilter(string filterTerm)
        {
            // Only items whose type toggle is checked are matched against the search term. Items
            // of unchecked types stay collapsed, as DisplayOrFilterComponent left them.
            if (this.gridView?.Items != null)
            {
                List<GridViewItem> itemsToSolve = new List<GridViewItem>();

                foreach (var item in this.gridView.Items)
                {
                    var deviceItem = (IntrusionGridViewItem)item;
                    
                    if (this.partitionToggleCheckbox.Checked && deviceItem.DeviceFieldModel is PartitionFieldModel)
                    {
                        itemsToSolve.Add(deviceItem);
                    }
                    else if (this.virtualKeypadToggleCheckbox.Checked && deviceItem.DeviceFieldModel is VirtualKeypadFieldModel)
                    {
                        itemsToSolve.Add(deviceItem);
                    }
                    else if (this.zoneToggleCheckbox.Checked && deviceItem.DeviceFieldModel is ZoneFieldModel)
                    {
                        itemsToSolve.Add(deviceItem);
                    }
                }
                foreach (IntrusionGridViewItem device in itemsToSolve)
                {
                    // Items are shown or collapsed by whether their Description passes
                    // ContainsIgnore with the search term.
                    device.GetWidget().Visibility = device.Description.ContainsIgnore(filterTerm) ? Nevron.Nov.UI.ENVisibility.Visible : Nevron.Nov.UI.ENVisibility.Collapsed;
                }

                // If all collapsed display error message
                if (itemsToSolve.Any(i => i.GetWidget().Visibility == Nevron.Nov.UI.ENVisibility.Visible))
                {
                    // At least one item is visible, so the grid is shown and the no-results
                    // warning is hidden.
                    this.viewModel.DisplayComponents = true;
                    this.viewModel.DisplayNoResultsFoundWarning = false;
                }
                else if (this.ShouldDisplayComponent())
                {
                    // Reached when nothing matches but a checked type does have components in the
                    // system: the grid is swapped for the no-results warning.
                    this.viewModel.DisplayNoResultsFoundWarning = true;
                    this.viewModel.DisplayComponents = false;
                }
                else
                {
                    // Nothing to show for other reasons; DisplayOrFilterComponent has already
                    // chosen between the no-selection and no-component warnings.
                    this.viewModel.DisplayNoResultsFoundWarning = false;
                }

                // The content size is recomputed before and after the scroll nudge, because
                // filtering changes how many rows exist.
                this.SetTabViewSize();

                // Make the filter move a rounded value and active any that is on screen
                this.componentsOnScreen = null;
                // componentsOnScreen is cleared and the vertical scroll value is shifted by 0.01,
                // which changes the position that VScrollPositionChanged reports.
                this.VScrollValue -= 0.01;

                this.SetTabViewSize();

                // Unselect any items not changing view, active the ones changing views
                if (!this.gridView.SelectedItems?.FirstOrDefault()?.Visibility.Equals(Nevron.Nov.UI.ENVisibility.Visible) ?? true)
                {
                    // Reached when there is no selection, or when the first selected item is no
                    // longer visible; the null-coalescing true covers a null SelectedItems. The
                    // selection, the action menu and the action bar are all cleared.
                    this.viewModel.ShowActionMenu(null);
                    this.gridView.UnSelectAllItems();
                    this.viewModel.SelectedComponents = null;
                    this.ResetActionBar(null);
                }
            }
        }

        private SectionCustomization GetSectionCustomization(IntrusionGridViewItem device)
        {
            // Maps an item to the operator-space section that stores its pinned and monitored
            // state. The result is null for any other model type.
            if (device.DeviceFieldModel is PartitionFieldModel)
            {
                return ApplicationContext.Current.OperatorSpace.Partitions;
            }
            else if (device.DeviceFieldModel is VirtualKeypadFieldModel)
            {
                return ApplicationContext.Current.OperatorSpace.VirtualKeypads;
            }
            else if (device.DeviceFieldModel is ZoneFieldModel)
            {
                return ApplicationContext.Current.OperatorSpace.Zones;
            }
            return null;
        }

        /// <summary>
        /// Build the scroll content and hook up any needed events
        /// </summary>
        private async Task RefreshGridView(int? ownerId)
        {
            // Nothing happens without an owner id: no load, no toggle reapplication and no busy
            // state.
            if (ownerId.HasValue)
            {
                var items = new List<IntrusionGridViewItem>();

                // Show busy state if GridView rebuilding process takes to much time.
                this.IsBusy = true;

                // A cancellation during loading skips the grid rebuild and the timer restart, but
                // the toggles are still reapplied and the busy state is cleared below.
                try
                {
                    // This call may throw OperationCancelledException if relogin error was encountered in between
                    await this.viewModel.LoadData(ownerId.Value, this.CancellationToken);

                    // deal with virtual keyboard status updates 
                    VirtualKeyPadDriversAndVersionCheck();

                    // Facturing the object base on type from Device Model
                    foreach (var item in this.viewModel.AllComponents)
                    {
                        // Models of any other type leave deviceItem null, and no grid item is
                        // created for them.
                        IntrusionGridViewItem deviceItem = null;

                        if (item is PartitionFieldModel partition)
                        {
                            deviceItem = this.CreateControl(() =>
                            {
                                // Pinned and Monitored start from the stored operator-space state
                                // for this partition id, so the icons match what was saved.
                                return new PartitionGridViewItem
                                {
                                    Description = partition.Description,
                                    DeviceFieldModel = partition,
                                    Pinned = ApplicationContext.Current.OperatorSpace.Partitions.IsPinned(partition.Id),
                                    Monitored = ApplicationContext.Current.OperatorSpace.Partitions.IsMonitored(partition.Id),
                                };
                            });
                        }
                        else if (item is ZoneFieldModel zone)
                        {
                            deviceItem = this.CreateControl(() =>
                            {
                                return new ZoneGridViewItem
                                {
                                    Description = zone.Description,
                                    DeviceFieldModel = zone,
                                    Pinned = ApplicationContext.Current.OperatorSpace.Zones.IsPinned(zone.Id),
                                    Monitored = ApplicationContext.Current.OperatorSpace.Zones.IsMonitored(zone.Id),
                                };
                            });
                        }
                        else if (item is VirtualKeypadFieldModel keypad)
                        {
                            deviceItem = this.CreateControl(() =>
                            {
                                return new VirtualKeypadGridViewItem
                                {
                                    Description = keypad.Description,
                                    DeviceFieldModel = keypad,
                                    Pinned = ApplicationContext.Current.OperatorSpace.VirtualKeypads.IsPinned(keypad.Id),
                                    Monitored = ApplicationContext.Current.OperatorSpace.VirtualKeypads.IsMonitored(keypad.Id),
                                };
                            });
                        }

                        if (deviceItem != null)
                        {
                            // Pin, monitor and full-status clicks on the item's side elements are
                            // routed to one handler, which tells them apart by the widget's
                            // UserId.
                            deviceItem.SideElementClicked += this.DeviceGridViewItem_SideElementClicked;
                            items.Add(deviceItem);
                        }
                    }

                    // Dispose the old gridView items that are no longer used
                    this.gridView.Items?.ForEach(control => control.Dispose());

                    // Build
                    this.gridView.Items = items;

                    ////Pre calculate the tab view size
                    this.SetTabViewSize();

                    // Attach events
                    this.TabChanged -= this.DeviceMainView_TabChanged;
                    // Removing before adding keeps one subscription for each event, even though
                    // this method runs on every site change.
                    this.TabChanged += this.DeviceMainView_TabChanged;

                    this.gridView.SelectionChanged -= this.GridView_SelectionChanged;
                    this.gridView.SelectionChanged += this.GridView_SelectionChanged;

                    this.gridView.NumberOfItemsInRowChanged -= this.GridView_NumberOfItemsInRowChanged;
                    this.gridView.NumberOfItemsInRowChanged += this.GridView_NumberOfItemsInRowChanged;

                    // Restarting the timer after the rebuild also resets its countdown, so the
                    // first periodic tick comes a full interval after the new items appear.
                    this.gridView.Refresh();

                    // start quick refresh when life is good and we change something from menu
                    this.refreshComponentStates?.Stop();
                    this.refreshComponentStates?.Start();
                }
                catch (OperationCanceledException)
                {
                    // do nothing, we are done
                }

                // The new items start with the current checkbox states and the warnings are
                // recomputed; each call ends by reapplying the search filter.
                this.DisplayOrFilterComponent(this.partitionToggleCheckbox, typeof(PartitionFieldModel));
                this.DisplayOrFilterComponent(this.virtualKeypadToggleCheckbox, typeof(VirtualKeypadFieldModel));
                this.DisplayOrFilterComponent(this.zoneToggleCheckbox, typeof(ZoneFieldModel));

                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Changing the row width shifts the scroll value slightly, so the visible range is
        /// recomputed with the new item count per row.
        /// </summary>
        private void GridView_NumberOfItemsInRowChanged(object sender, EventArgs e)
        {
            // Make the grid center again when we change the rows number
            this.VScrollValue -= 0.01;
        }

        private void DeviceMainView_TabChanged(NEventArgs args)
        {
            SetTabViewSize();
        }

        /// <summary>
        /// Pre calculate the tab view size for the Container of the scroll view by calling all the rows needed, rather then waiting for the load event for them
        /// </summary>
        private void SetTabViewSize()
        {
            // The grid's desired height at the widget's current width, computed for all rows up
            // front. Example: 830 becomes 840 with the margin below, while an empty grid's 0 stays
            // 0.
            double actualSize = this.gridView.DesiredHeightInTabViewBase(this.GetWidget().Width);

            // margin to the items
            if (actualSize > 0)
            {
                actualSize += 10;
            }

            // A width of 0 is passed with the computed height, so the content size is forced on
            // the vertical axis.
            this.ForceContentSize(0, actualSize);
        }

        private void DeviceGridViewItem_SideElementClicked(NMouseButtonEventArgs arg)
        {
            // The clicked side element is identified by its UserId, and its Tag holds the grid
            // item it belongs to.
            NWidget widget = (NWidget)arg.CurrentTargetNode;

            if (widget.UserId == "Pin")
            {
                IntrusionGridViewItem device = (IntrusionGridViewItem)widget.Tag;

                var sectionCustomization = this.GetSectionCustomization(device);

                // The item's flag is flipped first; the branch below persists the new value in the
                // matching section customization.
                device.Pinned = !device.Pinned;

                // Save the pin state change in the monitored file
                if (device.Pinned)
                {
                    sectionCustomization.AddPinned(device.DeviceFieldModel.Id);
                }
                else
                {
                    sectionCustomization.RemovePinned(device.DeviceFieldModel.Id);
                }

                // The "Active" user class marks a pinned item's icon; an empty class clears it.
                widget.UserClass = device.Pinned ? "Active" : string.Empty;
            }

            if (widget.UserId == "Monitored")
            {
                IntrusionGridViewItem device = (IntrusionGridViewItem)widget.Tag;

                var sectionCustomization = this.GetSectionCustomization(device);

                // Monitoring stores the description together with the id, while unmonitoring needs
                // only the id.
                device.Monitored = !device.Monitored;

                // Save the change in the monitored file
                if (device.Monitored)
                {
                    sectionCustomization.MonitorDevice(device.DeviceFieldModel.Id, device.Description);
                }
                else
                {
                    sectionCustomization.UnmonitorDevice(device.DeviceFieldModel.Id);
                }

                widget.UserClass = device.Monitored ? "Active" : string.Empty;
            }

            if (widget.UserId == "FullStatus")
            {
                IntrusionGridViewItem device = (IntrusionGridViewItem)widget.Tag;

                // A full-status request is only made when the item has a model, since it is made
                // by the model's id.
                if (device.DeviceFieldModel != null)
                {
                    ContextMenus.ShowFullStatus(device.DeviceFieldModel.Id, this.CancellationToken);
                }
            }
        }

        private void RemovedFromMonitored(object sender, MonitoredCollectionChangedEventArgs e)
        {
            // If no devices are loaded then no unmonitor operation is possible
            if (this.gridView?.Items != null)
            {
                // Items are matched on the model Id from the event args, and a match has its
                // monitored flag cleared without touching the stored state.
                foreach (var item in this.gridView.Items)
                {
                    // Search for the device that has been unmonitor from any part of the system and remove the icon state
                    if (item is DeviceGridViewItem monitoredDevice && monitoredDevice.DeviceFieldModel.Id == e.DeviceId)
                    {
                        monitoredDevice.Monitored = false;
                    }
                }
            }
        }

        private void GridView_SelectionChanged(object sender, IEnumerable<GridViewItem> e)
        {
            // Stop refreshing while the selection is processed
            refreshComponentStates?.Stop();

            // Items without a model are left out, so the collected list can be shorter than the
            // selection.
            if (e.Any())
            {
                // collect the models of the selected items
                List<IPanelComponentFieldModel> intrusionComponentFieldModels = new List<IPanelComponentFieldModel>();
                foreach (IntrusionGridViewItem item in e.Where(d => ((IntrusionGridViewItem)d).DeviceFieldModel != null))
                {
                    intrusionComponentFieldModels.Add((IPanelComponentFieldModel)item.DeviceFieldModel);
                }

                this.viewModel.SelectedComponents = intrusionComponentFieldModels;

                // Example: three partitions selected show the action menu and bar for the first
                // one; a partition selected with a zone shows neither, because they are mixed
                // types.
                if (intrusionComponentFieldModels.Count > 1)
                {
                    if (!this.viewModel.IsSelectedComponentsMixedTypes())
                    {
                        this.viewModel.ShowActionMenu(intrusionComponentFieldModels.First());
                        this.ResetActionBar(intrusionComponentFieldModels.First());
                    }
                    else
                    {
                        this.viewModel.ShowActionMenu(null);
                        this.ResetActionBar(null);
                    }
                }
                else
                {
                    // A single selection builds the action bar, and the action menu too when the
                    // model is not null.
                    IPanelComponentFieldModel deviceFieldModel = intrusionComponentFieldModels.ElementAt(0);

                    this.ResetActionBar(deviceFieldModel);

                    if (deviceFieldModel != null)
                    {
                        this.viewModel.ShowActionMenu(deviceFieldModel);
                    }
                }
            }
            else
            {
                // An empty selection clears both the action menu and the action bar.
                this.viewModel.ShowActionMenu(null);
                this.ResetActionBar(null);
            }
            
            // The refresh timer is restarted even when the selection was cleared.
            refreshComponentStates?.Start();
        }

        private async void GridViewItem_RightButtonClicked(object sender, NMouseButtonEventArgs e)
        {
            DeviceGridViewItem gridViewItem = ((DeviceGridViewItem)sender);

            // More than one selected component limits the partition and zone menus through the
            // showApiOnly argument of Update.
            var showApiOnly = this.viewModel.SelectedComponents.Count() > 1;

            if (gridViewItem.DeviceFieldModel != null && !this.viewModel.IsSelectedComponentsMixedTypes())
            {
                if (gridViewItem.DeviceFieldModel is PartitionFieldModel partitionFieldModel)
                {
                    // Operations are fetched for the component's gateway, with 0 for a missing
                    // GatewayId, and kept only when they match the panel type and the partition
                    // component type.
                    this.operationList = await ApplicationContext.Current.PanelService.GetOperationsPanelComponentByOwnerAsync(partitionFieldModel.GatewayId.GetValueOrDefault(), this.CancellationToken);
                    var partitionOperationList = this.operationList?.Where(w => w.PanelType == partitionFieldModel.PanelType && w.ComponentType == PanelComponentOfTypes.Partition).ToList();
                    this.contextMenus.IntrusionPartitionContextMenu.Update(partitionOperationList, showApiOnly);

                    // Associate panel controller to the widget's event to be triggered on mouse right click
                    gridViewItem.SetContextMenuItems(this.contextMenus.IntrusionPartitionContextMenu.ContextMenu, true, e);
                }
                else if (gridViewItem.DeviceFieldModel is ZoneFieldModel zoneFieldModel)
                {
                    this.operationList = await ApplicationContext.Current.PanelService.GetOperationsPanelComponentByOwnerAsync(zoneFieldModel.GatewayId.GetValueOrDefault(), this.CancellationToken);
                    var zonesOperationList = this.operationList?.Where(w => w.PanelType == zoneFieldModel.PanelType && w.ComponentType == PanelComponentOfTypes.Zone).ToList();
                    this.contextMenus.IntrusionZoneContextMenu.Update(zonesOperationList, showApiOnly);

                    // Associate panel controller to the widget's event to be triggered on mouse right click
                    gridViewItem.SetContextMenuItems(this.contextMenus.IntrusionZoneContextMenu.ContextMenu, true, e);
                }
                else if (gridViewItem.DeviceFieldModel is VirtualKeypadFieldModel vk)
                {
                    this.operationList = await ApplicationContext.Current.PanelService.GetOperationsPanelComponentByOwnerAsync(vk.GatewayId.GetValueOrDefault(), this.CancellationToken);
                    var vkOperationList = this.operationList?.Where(w => w.PanelType == vk.PanelType && w.ComponentType == PanelComponentOfTypes.VirtualKeypad).ToList();
                    // The virtual keypad menu is updated without the showApiOnly argument. When
                    // the filtered list leaves it empty, the item gets the no-option menu instead.
                    this.contextMenus.IntrusionVirtualKeypadContextMenu.Update(vkOperationList);

                    if (this.contextMenus.IntrusionVirtualKeypadContextMenu.ContextMenu.Count != 0)
                    {
                        // Associate panel controller to the widget's event to be triggered on mouse right click
                        gridViewItem.SetContextMenuItems(this.contextMenus.IntrusionVirtualKeypadContextMenu.ContextMenu, true, e);
                    }
                    else
                    {
                        gridViewItem.SetContextMenuItems(this.contextMenus.NoOptionContextMenu.ContextMenu, true, e);
                    }
                }
                // Single subscription again: the handler is removed and re-added on every right
                // click on the same item.
                gridViewItem.ContextMenuItemClicked -= this.DeviceGridViewItem_ContextMenuItemClicked;
                gridViewItem.ContextMenuItemClicked += this.DeviceGridViewItem_ContextMenuItemClicked;
            }
            else
            {
                // Mixed selections, or an item without a model, get the menu with no options.
                gridViewItem.SetContextMenuItems(this.contextMenus.NoOptionContextMenu.ContextMenu, true, e);
            }
        }

        /// <summary>
        /// Force refresh component states in half a second from the after a command is sent 
        /// </summary>
        private async Task FasterRefreshComponentStates()
        {
            // Waits 500 ms and then refreshes. A cancellation during the wait ends the method
            // without refreshing.
            try
            {
                await Task.Delay(500, this.CancellationToken);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            await this.RefreshComponentStates();
        }

        private async void DeviceGridViewItem_ContextMenuItemClicked(object sender, ContextMenuEventArgs e)
        {
            // Busy state occurs when context menu command is executed and managed by the new panel implementation 
            IsBusy = true;

            // Sending a command to a device may require refresh
            bool refresh = false;

            try
            {
                // The chosen menu entry is applied to every selected component in turn, and the
                // Tag's type decides which menu executes it.
                foreach (IPanelComponentFieldModel deviceModel in viewModel.SelectedComponents)
                {
                    switch (e.Item.Tag)
                    {
                        // In this case the command is associated to VirtualKeypads
                        case OperationInfoModel fcModel when fcModel.ComponentType == PanelComponentOfTypes.VirtualKeypad:
                            {
                                // Busy state has to be cleared as soon as possible 
                                IsBusy = false;
                                // Keypad commands run synchronously, after busy state has been
                                // cleared.
                                refresh = this.contextMenus.IntrusionVirtualKeypadContextMenu.ExecuteCommand(deviceModel.Id, this.CancellationToken);
                                break;
                            }
                        case OperationInfoModel fcModel:
                            {
                                // Operation entries of any type other than virtual keypad go
                                // through the partition menu's ExecuteCommandAsync, with the
                                // operation model passed as an argument.
                                refresh = await this.contextMenus.IntrusionPartitionContextMenu.ExecuteCommandAsync(deviceModel.Id, null, this.CancellationToken, fcModel);
                                break;
                            }
                        case IntrusionPartitionCommandType partitionCommandType:
                            {
                                refresh = await this.contextMenus.IntrusionPartitionContextMenu.ExecuteCommandAsync(deviceModel.Id, partitionCommandType, this.CancellationToken);
                                break;
                            }
                        case IntrusionZoneCommandType zoneCommandType:
                            {
                                refresh = await this.contextMenus.IntrusionZoneContextMenu.ExecuteCommandAsync(deviceModel.Id, zoneCommandType, this.CancellationToken);
                                break;
                            }
                    }
                }
            }
            catch (SmartServiceExceptionBase ex)
            {
                // A service exception stops the loop at the failing component and is shown to the
                // operator. The other failing calls are not reached.
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, ex.Message);
            }
            finally
            {
                IsBusy = false;

                // refresh holds the result of the last component processed, and that result
                // decides whether a quick refresh follows.
                if (refresh)
                {
                    await this.FasterRefreshComponentStates();
                }
            }
        }

        private async void ResetActionBar(IPanelComponentFieldModel deviceFieldModel)
        {
            PanelComponentOfTypes? panelComponentType = null;

            // The bar is emptied first, so a null or unmapped model leaves it empty.
            this.actionBarPanel.RemoveAllChildren();

            // Put any extra/special logic here, args to this function should be independent of the control code because this function should be called on controls too
            switch (deviceFieldModel?.SubComponent)
            {
                case SubComponentType.Partition:
                    panelComponentType = PanelComponentOfTypes.Partition;
                    break;
                case SubComponentType.Zone:
                    panelComponentType = PanelComponentOfTypes.Zone;
                    break;
                case SubComponentType.VirtualKeypad:
                    panelComponentType = PanelComponentOfTypes.VirtualKeypad;
                    break;
            }

            // Operations are fetched only for a real model; with a null model the type mapping is
            // also null and no buttons are built.
            if (deviceFieldModel != null)
            {
                this.operationList = await ApplicationContext.Current.PanelService.GetOperationsPanelComponentByOwnerAsync(deviceFieldModel.GatewayId.GetValueOrDefault(), this.CancellationToken);
            }

            if (panelComponentType.HasValue && this.operationList != null)
            {
                // The list is reversed because the bar lays out right to left: the last operation
                // is added first at the right, so the buttons read in list order from left to
                // right.
                var list = this.operationList?.Where(w => w.PanelType == deviceFieldModel?.PanelType && w.ComponentType == panelComponentType).Reverse().ToList();

                foreach (OperationInfoModel operationInfoModel in list)
                {
                    var button = this.CreateActionButton(operationInfoModel);
                    // Partition and zone buttons send the operation's action value. Virtual keypad
                    // buttons instead carry the keypad id.
                    if (deviceFieldModel.SubComponent != SubComponentType.VirtualKeypad)
                    {
                        this.BindActionButtonCommand(button, operationInfoModel.ActionValue.ToInt32());
                    }
                    else
                    {
                        this.BindActionButtonCommandVirtualKeypad(button, deviceFieldModel.Id);
                    }
                    this.actionBarPanel.Add(button);
                }
            }
        }

        /// <summary>
        /// Method care is called on a fixed interval time, calling the right method for the current visible section 
        /// </summary>
        private async Task RefreshComponentStates()
        {
            // Stop refreshStatus timer if view is paused
            this.refreshComponentStates?.Stop();
            // Both timers are stopped for the duration of the pass; only the periodic one is
            // restarted at the end.
            this.endOfScrolling?.Stop();

            // Check if we have any sections enabled
            bool showSections = false;
            // With every toggle off no states are requested, but the periodic timer is still
            // restarted.
            if (this.partitionToggleCheckbox.Checked || this.virtualKeypadToggleCheckbox.Checked || this.zoneToggleCheckbox.Checked)
            {
                showSections = true;
            }

            if (showSections)
            {
                try
                {
                    // Any exception from the load is swallowed, so a failed pass does not stop the
                    // periodic refresh.
                    await this.LoadComponentsStates(this.forceStatusRefreshByScrolling);
                }
                catch (Exception)
                {
                }
            }

            this.refreshComponentStates?.Start();
        }

        /// <summary>
        /// Callback for refresh components statues timer
        /// </summary>
        private async void RefreshComponentStates_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Null after disposal, so a tick queued before DisposeManagedResources ran does
            // nothing.
            if (this.refreshComponentStates != null)
            {
                await this.RefreshComponentStates();
            }
        }

        /// <summary>
        /// Load the status of the main visible items
        /// </summary>
        /// <param name="forceLoad">
        /// This parameter is not used to condition the refresh of the states by itself. You must modify/check the states condition if you want something special to refresh the states
        /// </param>
        private async Task LoadComponentsStates(bool forceLoad = false)
        {
            //loads the status of displayed the devices 
            if (this.viewModel.AllComponentsStates == null | forceLoad)
            {
                // With a vertical scroll bar, the range recorded by the scroll handler is reused,
                // or the default set is computed and stored through ??=. Without a scroll bar the
                // default set is always recomputed.
                List<IComponent> componentsToBeUpdated = (this.HasVScroll ? this.componentsOnScreen ??= this.UpdateComponentsOnScreenDefault() : this.UpdateComponentsOnScreenDefault());

                // Duplicates are removed before the request, and each component is cast to
                // IPanelComponentFieldModel.
                this.viewModel.AllComponentsStates = await this.viewModel.GetComponentStatesAsync(
                                                                 componentsToBeUpdated.Distinct().Select(p => (IPanelComponentFieldModel)p), 
                                                                 CancellationToken);
                this.forceStatusRefreshByScrolling = false;
                // The new states are bound only to the items whose components were fetched.
                this.SetComponentsBindings(componentsToBeUpdated);

                // A full fetch replaces the incremental update in this pass.
                return;
            }

            try
            {
                // Incremental update of the states the view model already holds; any exception is
                // swallowed.
                await this.viewModel.UpdateComponentsStatesAsync(this.CancellationToken);
            }
            catch
            {
            }
        }

        private List<IComponent> UpdateComponentsOnScreenDefault()
        {
            // Visible items only, in grid order, so collapsed types and filtered-out items are
            // never requested.
            var itemsToBeUpdated = this.gridView.Items?.Where(i => i.Visibility == Nevron.Nov.UI.ENVisibility.Visible)?.ToList();
            // Replaces the field as well as returning it, which is how LoadComponentsStates caches
            // it.
            this.componentsOnScreen = new List<IComponent>();

            if (itemsToBeUpdated != null && itemsToBeUpdated.Any())
            {
                // At most 100 items. Example: with 250 visible items, only the first 100 are
                // added.
                for (int i = 0; i < Math.Min(100, itemsToBeUpdated.Count); i++)
                {
                    DeviceGridViewItem gridviewItem = (DeviceGridViewItem)itemsToBeUpdated[i];
                    this.componentsOnScreen.Add(gridviewItem.DeviceFieldModel);

                    // For door items, the exit door model is added alongside the item's own model.
                    if (gridviewItem is DoorDeviceGridViewItem item && item.ExitDoor != null)
                    {
                        this.componentsOnScreen.Add(item.ExitDoor);
                    }
                }
            }

            return this.componentsOnScreen;
        }

        private void DisplayOrFilterComponent(NCheckBox checkBox, Type typeOfComponent)
        {
            // Visibility is changed only once a site has been selected; the warnings and the
            // filter below are updated in every case.
            if (this.sitesComboBox.SelectedIndex >= 0)
            {
                List<IntrusionGridViewItem> unselectGridViewItems = new List<IntrusionGridViewItem>();

                // If no devices are loaded then no display or unselect operation is possible
                if (this.gridView?.Items != null)
                {
                    // Alter component visibility based on view model
                    foreach (var item in this.gridView.Items)
                    {
                        var deviceItem = (IntrusionGridViewItem)item;
                        // IsInstanceOfType also matches subclasses of the given model type.
                        if (typeOfComponent.IsInstanceOfType(deviceItem.DeviceFieldModel))
                        {
                            if (checkBox.Checked)
                            {
                                deviceItem.GetWidget().Visibility = Nevron.Nov.UI.ENVisibility.Visible;
                            }
                            else
                            {
                                deviceItem.GetWidget().Visibility = Nevron.Nov.UI.ENVisibility.Collapsed;

                                // Add item to select-less items collection
                                unselectGridViewItems.Add(deviceItem);
                            }
                        }
                    }
                }

                // Hidden items are removed from the selection, so commands cannot reach components
                // that are no longer shown.
                this.gridView.UnSelectItems(unselectGridViewItems);
            }

            // Alter display mode
            if (this.ShouldDisplayComponent())
            {
                // The grid is shown and both warnings are hidden.
                this.viewModel.DisplayComponents = true;
                this.viewModel.DisplayNoSelectionWarning = false;
                this.viewModel.DisplayNoComponentWarning = false;
            }
            else
            {
                this.viewModel.DisplayComponents = false;
                // If all toggles are turned off, display messsage to user, else if no device is loaded, display label too, else always display both warnings
                if (!this.partitionToggleCheckbox.Checked && !this.virtualKeypadToggleCheckbox.Checked && !this.zoneToggleCheckbox.Checked)
                {
                    // Every toggle is off, so the "select a component type" warning is shown.
                    this.viewModel.DisplayNoSelectionWarning = true;
                    this.viewModel.DisplayNoComponentWarning = false;
                }
                else
                {
                    // Some toggle is on but no checked type has components in the system. Example:
                    // only zones checked with IsZoneInSystem false shows this label with the
                    // SR.NoZones text.
                    this.viewModel.DisplayNoComponentWarning = true;
                    this.viewModel.DisplayNoSelectionWarning = false;
                }
            }

            // Re-apply filter on currently visualized components
            this.ApplyFilter(this.searchTextBox.TextBox.Text);
        }

        private bool ShouldDisplayComponent()
        {
            // Example: partitions checked but not in the system, and zones checked and in the
            // system, return true because of the zone term.
            bool shouldDisplayPartition = this.partitionToggleCheckbox.Checked && this.viewModel.IsPartitionInSystem;
            bool shouldDisplayVirtualKeypad = this.virtualKeypadToggleCheckbox.Checked && this.viewModel.IsVirtualKeypadInSystem;
            bool shouldDisplayZone = this.zoneToggleCheckbox.Checked && this.viewModel.IsZoneInSystem;

            // Components can only be displayed if at least one of them is toggled on and has components in system
            return shouldDisplayPartition || shouldDisplayVirtualKeypad || shouldDisplayZone;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        private async Task ExecuteInstrusionComponentCommand(int actionValue)
        {
            // Busy state occurs when context menu command is executed and managed by the new panel implementation 
            this.IsBusy = true;

            // Each selected component receives the action in turn; a service exception stops the
            // loop and is shown to the operator.
            try
            {
                foreach (IPanelComponentFieldModel deviceModel in this.viewModel.SelectedComponents)
                {
                    await this.viewModel.GetActionComponentAsync(deviceModel.Id, actionValue, this.CancellationToken);
                }
            }
            catch (SmartServiceExceptionBase ex)
            {
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, ex.Message);
            }
            finally
            {
                this.IsBusy = false;
                // Unlike the context menu path, this quick refresh always runs, whether or not a
                // command succeeded.
                await this.FasterRefreshComponentStates();
            }
        }

        public void VirtualKeyPadDriversAndVersionCheck()
        {
            // The check runs only when the view model holds at least one virtual keypad. It is
            // called on Resume and after each data load.
            if (this.viewModel.AllVirtualKeypads is not null && this.viewModel.AllVirtualKeypads.Any())
            {
                try
                {
                    bool update = false;

                    // Compare the installed virtual keypad package version with the mandatory one
                    if (ApplicationContext.Current.ServerSettings.PackVirtualKeypadMandatoryVersion > ApplicationContext.Current.VirtualKeypad.GetVersion())
                    {
                        // The mandatory package version from the server settings is compared with
                        // the installed one; a lower installed version triggers the warning.
                        update = true;
                    }

                    if (update)
                    {
                        ApplicationContext.Current.WindowManager.ShowWarning(SR.VirtualKeyboardPackage, SR.UpdatePackageInformation);
                        // Along with the warning, the options tab page is opened.
                        ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.OptionsMenu);
                    }
                }
                catch (Exception ex)
                {
                    // Only a not-installed status from a virtual keypad exception produces a
                    // warning; every other exception is ignored.
                    if (ex is IVirtualKeypadException vkEx && vkEx.Status == Operation.Video.VirtualKeypadDllStatus.VIRTUAL_KEYPAD_NOTINSTALLED)
                    {
                        ApplicationContext.Current.WindowManager.ShowWarning(SR.VirtualKeyboardPackage,
                            SR.FunctionalityIsNotInstalled);
                        ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.OptionsMenu);
                    }
                }
            }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Widgets are created here and the order of each Add call sets the layout. The top widget
        /// holds the filter bar above the action bar; the center widget holds the grid and the
        /// three warning panels.
        /// </summary>
        private void InitializeComponents()
        {
            // Instance the action row panel
            this.actionBarPanel = new NStackPanel
            {
                UserClass = "DeviceActionBar",
                Direction = ENHVDirection.RightToLeft,
                HorizontalSpacing = 5,
            };

            // Instance the device filter search box
            this.searchTextBox = this.CreateControl(() => new AutoCompleteControl(new AutoCompleteSuggestionsModel[0], new NWidgetFactory<AutoCompleteSuggestionsModel>(), SR.SearchHint));
            // The search box sits at the right of the filter bar, vertically centered.
            this.searchTextBox.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Right;
            this.searchTextBox.GetWidget().VerticalPlacement = ENVerticalPlacement.Center;
            // Filtering runs as the user types, through FilterChanged and ApplyFilter.
            this.searchTextBox.AutoSearchType = AutoSearchOption.OnTyping;
            this.searchTextBox.FilterChanged += this.SearchTextBox_TextBoxChanged;

            // Instance Site select combo box
            this.sitesComboBox = new NComboBox()
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Center,
            };
            // Every selection change in this combo box reloads the grid for the chosen site.
            this.sitesComboBox.SelectedIndexChanged += this.DeviceComboBox_SelectedIndexChanged;

            // Instance display options widgets
            this.partitionToggleCheckbox = new CCheckbox(SR.Partitions) { Checked = true };
            // All three toggles start checked, so every component type is shown after the first
            // load.
            this.virtualKeypadToggleCheckbox = new CCheckbox(SR.VirtualKeypads) { Checked = true };
            this.zoneToggleCheckbox = new CCheckbox(SR.Zones) { Checked = true };

            // Instance grid list
            this.gridView = new GridView(true);

            // Instance grid panel
            this.gridPanel = new NStackPanel();

            // Instance the device filter horizontal panel
            var secondaryToggleButtonPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 15,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Center
            };
            secondaryToggleButtonPanel.Add(this.partitionToggleCheckbox);
            secondaryToggleButtonPanel.Add(this.virtualKeypadToggleCheckbox);
            secondaryToggleButtonPanel.Add(this.zoneToggleCheckbox);

            // Last fit and fill modes give the remaining width to the last child, the search box.
            var filterBarPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                FitMode = ENStackFitMode.Last,
                FillMode = ENStackFillMode.Last,
                UserClass = "DeviceFilterBar" // add some margin around the filter checkboxes
            };
            filterBarPanel.Add(this.sitesComboBox);
            filterBarPanel.Add(secondaryToggleButtonPanel);
            filterBarPanel.Add(this.searchTextBox);

            this.topStackPanel = new NStackPanel { VerticalSpacing = 20 };
            this.topStackPanel.Add(filterBarPanel);
            this.topStackPanel.Add(this.actionBarPanel);

            // Instance panel for warnings, they can overlap
            this.centerStackPanel = new NStackPanel { HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Fill };
            // The center panel fills its area; its children's visibility comes from the view model
            // flags.
            this.centerStackPanel.FillMode = ENStackFillMode.First;
            this.centerStackPanel.FitMode = ENStackFitMode.First;

            // Devices panel
            this.gridPanel.Add(this.gridView);
            this.centerStackPanel.Add(this.gridPanel);

            // Select more items
            this.noSelectionWarning = new NStackPanel { HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Fill, FillMode = ENStackFillMode.First, FitMode = ENStackFitMode.First };
            var noSelectionLabel = new CH1Label(SR.PleaseSelectOneIntrusionComponent) { HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Fill, TextAlignment = ENContentAlignment.MiddleCenter, UserClass = "Italic" };
            this.noSelectionWarning.Add(noSelectionLabel);
            this.centerStackPanel.Add(this.noSelectionWarning);

            // No components to be displayed label
            this.noComponentLabelPanel = new NSingleVisiblePanel { HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Fill };
            // The initial text is replaced by the converter output once the NoComponentText
            // binding applies.
            this.noComponentLabel = this.CreateNoComponentLabel(SR.NoDeviceInSystem);
            this.noComponentLabelPanel.Add(this.noComponentLabel);
            this.centerStackPanel.Add(this.noComponentLabelPanel);

            // No compoennts found label
            this.noResultsFoundLabelPanel = new NSingleVisiblePanel { HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Fill };
            this.noResultsFoundLabel = this.CreateNoComponentLabel(SR.NoResultsFound);
            this.noResultsFoundLabelPanel.Add(this.noResultsFoundLabel);
            this.centerStackPanel.Add(this.noResultsFoundLabelPanel);
        }

        /// <summary>
        /// Shared style for the centered italic labels inside the warning panels.
        /// </summary>
        private CH1Label CreateNoComponentLabel(string text)
        {
            return new CH1Label(text)
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                TextAlignment = ENContentAlignment.MiddleCenter,
                UserClass = "Italic"
            };
        }

        private CSecondaryButton CreateActionButton(OperationInfoModel operationInfoModel)
        {
            CSecondaryButton button = new CSecondaryButton(operationInfoModel.ActionDescription);
            // The button's Tag keeps the operation's action value; the click command is bound
            // separately by ResetActionBar.
            button.Tag = operationInfoModel.ActionValue;
            
            return button;
        }

        #endregion
    }
}
