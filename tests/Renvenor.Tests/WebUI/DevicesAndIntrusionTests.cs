/*
 * Drives the running web UI through a shared WebUiHost fixture, logging in as the guard only when
 * no main tab exists yet, then working the devices screen, the intrusion screen and the watch
 * list. The tests reach private fields, event delegates and handlers by reflection to stand in for
 * clicks, right-clicks and menu choices. Each interaction runs inside host.Run, and host.WaitFor
 * holds until state coming back from the server shows up. The tests run in the order set by
 * ByNameOrderer, and their state carries over: Job5 reads the event that Job3 put in the watch
 * list. Static nullable flags record whether a PropertyChanged handler ran off the UI thread, and
 * each flag is reset before a new watch starts.
 */
using System;
using System.Linq;
using System.Reflection;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.UI.Converters.Doors;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.EventList;
using Renvenor.Entrapass.Web.UI.Operation.Device;
using Renvenor.Entrapass.Web.UI.Operation.Intrusion;
using Renvenor.Entrapass.Web.UI.Resources;
using Xunit;
using static Renvenor.Tests.WebUI.WebUiHost;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The devices screen, the intrusion screen and the watch list's event list (its menu, its
    /// elapsed times), run from the program's start by the seeded operator guard (doors, relays, inputs and intrusion rights).
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class DevicesAndIntrusionTests : IClassFixture<WebUiHost>
    {
        /// <summary>
        /// Every reflection lookup here uses these flags, so a renamed or static member makes
        /// GetField or GetMethod return null and the test then fails on a null reference.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly WebUiHost host;

        public DevicesAndIntrusionTests(WebUiHost host)
        {
            this.host = host;
            // The fixture is shared by the class's tests, so a null MainTab means nobody is logged
            // in yet; later test instances find the tab and skip the login.
            if (host.Run(form => form.MainTab == null))
            {
                host.LogIn("guard", "guard");
            }
        }

        /// <summary>
        /// Both DeviceMainView and IntrusionMainView are passed here, and each keeps its grid in a
        /// private field with this name.
        /// </summary>
        private static GridView Grid(object screen) => WebUiHost.Field<GridView>(screen, "gridView");

        /// <summary>
        /// The null-conditional chain yields null instead of throwing while the grid or its items
        /// are not built, which lets WaitFor conditions call it early; the first tile whose
        /// description matches exactly is taken.
        /// </summary>
        private static DeviceGridViewItem Tile(object screen, string description)
            => Grid(screen)?.Items?.OfType<DeviceGridViewItem>().FirstOrDefault(i => i.Description == description);

        private static DeviceViewModel Devices(MainForm form) => WebUiHost.Field<DeviceViewModel>(Screen<DeviceMainView>(form), "deviceViewModel");

        /// <summary>
        /// Gives null when door doorId has no entry yet or its state is still unset, because
        /// FirstOrDefault's default pair has a null Value; WaitFor conditions depend on that null.
        /// </summary>
        private static LockStateEnum? LockState(MainForm form, int doorId)
            => Devices(form).AllDoorsStates.FirstOrDefault(s => s.Key.Id == doorId).Value?.LockState;

        /// <summary>
        /// A click on the context menu item, as the menu control reports it.
        /// </summary>
        private static void ClickMenu(ContextMenuControl menu, ContextMenuItemModel item)
        {
            // Reads the backing delegate of the private Click event and invokes it directly, so
            // the subscribed handlers run as if the control had raised it, with no popup needing
            // to be open.
            var click = (EventHandler<ContextMenuEventArgs>)typeof(ContextMenuControl).GetField("Click", Private).GetValue(menu);
            click(menu, new ContextMenuEventArgs(item));
        }

        /// <summary>
        /// The resource of the image a tile's icon shows.
        /// </summary>
        private static NEmbeddedResource Icon(NImageBox icon) => Resource(icon.Image);

        /// <summary>
        /// A left click on a tile, with or without Ctrl held.
        /// </summary>
        private static void Click(GridViewItem tile, bool ctrl)
        {
            // The Ctrl flag is global, so it is set only around this one call and cleared after
            // it, which keeps later clicks from being read as Ctrl-clicks.
            NKeyboard.CtrlPressed = ctrl;
            // Runs the tile's private mouse-up handler with one left-button click, so selection
            // goes through the same path a real click takes.
            typeof(GridViewItem).GetMethod("MainPanel_MouseUp", Private).Invoke(tile, new object[] { new NMouseButtonEventArgs { Button = ENMouseButtons.Left, Clicks = 1 } });
            NKeyboard.CtrlPressed = false;
        }

        /// <summary>
        /// Returns descriptions in the grid's SelectedItems order, and Job1 asserts that order.
        /// </summary>
        private static string[] Selected(object screen) => Grid(screen).SelectedItems.OfType<DeviceGridViewItem>().Select(i => i.Description).ToArray();

        /// <summary>
        /// Looks the handler up on the screen's runtime type, so any screen that has a private
        /// GridViewItem_RightButtonClicked method works here.
        /// </summary>
        private static void RightClick(object screen, GridViewItem tile)
            => screen.GetType().GetMethod("GridViewItem_RightButtonClicked", Private).Invoke(screen, new object[] { tile, new NMouseButtonEventArgs { Button = ENMouseButtons.Right } });

        [Fact]
        public void Job1_TheDevicesAreListedWithTheirStatesAndADoorCommandReachesTheServer()
        {
            host.Run(form =>
            {
                form.MainTab.AddTabPage(form.Context.Menu.OperationDevicesMenu);
                return true;
            });
            // The screen, its component states and door 1's lock state load separately, so all
            // three must be present before anything is asserted.
            host.WaitFor(form => Screen<DeviceMainView>(form) != null && Devices(form).AllComponentsStates != null && LockState(form, 1) != null);

            // The arrays are compared element by element, so this checks the grid's order as well
            // as its contents.
            Assert.Equal(new[] { "Front door", "Back door", "Tower entrance", "Tower lift", "Tower side door", "Tower office", "Garage entrance", "Garage exit", "Lobby lights", "Lobby motion" },
                host.Run(form => Grid(Screen<DeviceMainView>(form)).Items.OfType<DeviceGridViewItem>().Select(i => i.Description).ToArray()));
            Assert.Equal(LockStateEnum.Lock, host.Run(form => LockState(form, 1)));
            // Single() also asserts that exactly one relay, and on the next line exactly one
            // input, is listed.
            Assert.Equal(RelayStateEnum.Deactivate, host.Run(form => Devices(form).AllRelaysStates.Single().Value.State));
            Assert.Equal(InputSupervisionEnum.Normal, host.Run(form => Devices(form).AllInputsStates.Single().Value.Supervision));

            // The back and front doors are selected (a click, then a Ctrl+click); a plain click on
            // the front door leaves it alone selected, and it is unlocked from its context menu.
            host.Run(form =>
            {
                Click(Tile(Screen<DeviceMainView>(form), "Back door"), false);
                Click(Tile(Screen<DeviceMainView>(form), "Front door"), true);
                return true;
            });
            Assert.Equal(new[] { "Front door", "Back door" }, host.Run(form => Selected(Screen<DeviceMainView>(form))));
            host.Run(form =>
            {
                var screen = Screen<DeviceMainView>(form);
                var tile = Tile(screen, "Front door");
                // The plain click cuts the selection back to the front door alone before the
                // right-click, so the menu acts on that one door.
                Click(tile, false);
                RightClick(screen, tile);
                return true;
            });
            Assert.Equal(new[] { "Front door" }, host.Run(form => Selected(Screen<DeviceMainView>(form))));
            // The menu items are not enabled at once, so the test waits until Unlock is enabled
            // before clicking it.
            host.WaitFor(form => form.Context.MainTab != null && WebUiHost.Field<ContextMenus>(Screen<DeviceMainView>(form), "contextMenus").DoorContextMenu.UnlockDoor.Enabled);
            host.Run(form =>
            {
                var screen = Screen<DeviceMainView>(form);
                // The menu control belongs to the tile, while the item comes from the screen's
                // ContextMenus, which is what the click handler receives.
                var menu = WebUiHost.Field<ContextMenuControl>(Tile(screen, "Front door"), "contextMenu");
                ClickMenu(menu, WebUiHost.Field<ContextMenus>(screen, "contextMenus").DoorContextMenu.UnlockDoor);
                return true;
            });

            // The server's new state comes back into the state shown and the menu offers the lock;
            // the tile shows the unlocked icon and its door closed and unlocked.
            host.WaitFor(form => LockState(form, 1) == LockStateEnum.UnlockOperator);
            // Lock becoming enabled shows that the menu was rebuilt from the server's new state.
            host.WaitFor(form => WebUiHost.Field<ContextMenus>(Screen<DeviceMainView>(form), "contextMenus").DoorContextMenu.LockDoor.Enabled);
            // Icons are compared by their embedded resource, not by image instance.
            host.WaitFor(form => Icon(WebUiHost.Field<NImageBox>(Tile(Screen<DeviceMainView>(form), "Front door"), "lockIcon")) == CResources.RIMG_Devices_Status_unlock_success_small_png
                && Icon(Tile(Screen<DeviceMainView>(form), "Front door").DeviceIcon) == CResources.RIMG_Devices_door_entry_close_success_png);

            // Back to schedule, from the action bar.
            host.Run(form =>
            {
                WebUiHost.Field<NButtonBase>(Screen<DeviceMainView>(form), "backToScheduleDoorButton").DoClick();
                return true;
            });
            // Back to schedule returns door 1 to Lock, the state this test found at its start.
            host.WaitFor(form => LockState(form, 1) == LockStateEnum.Lock);
        }

        private static IntrusionMainViewModel Intrusion(MainForm form) => WebUiHost.Field<IntrusionMainViewModel>(Screen<IntrusionMainView>(form), "viewModel");

        /// <summary>
        /// Null while the states dictionary is missing or empty, so WaitFor can call it early;
        /// SingleOrDefault throws if more than one partition is listed.
        /// </summary>
        private static PanelComponentStateDescriptionForPartitionType? PartitionState(MainForm form)
            => Intrusion(form).AllPartitionsStates?.Values.SingleOrDefault()?.PanelComponentStatePartitionDescription;

        [Fact]
        public void Job2_ThePartitionsAndZonesAreListedAndAPartitionIsArmedFromItsContextMenu()
        {
            host.Run(form =>
            {
                form.MainTab.AddTabPage(form.Context.Menu.OperationIntrusionsMenu);
                return true;
            });
            host.WaitFor(form => Screen<IntrusionMainView>(form) != null && PartitionState(form) != null);

            Assert.Equal(new[] { "Ground floor", "Lobby zone" },
                host.Run(form => Grid(Screen<IntrusionMainView>(form)).Items.OfType<DeviceGridViewItem>().Select(i => i.Description).ToArray()));
            // The method group is passed straight to Run, since PartitionState already takes the
            // form.
            Assert.Equal(PanelComponentStateDescriptionForPartitionType.Disarm, host.Run(PartitionState));
            Assert.Equal(PanelComponentStateDescriptionForZoneType.Normal, host.Run(form => Intrusion(form).AllZonesStates.Values.Single().PanelComponentStateZoneDescription));

            // The partition's first right-click shows its context menu, which offers the panel's
            // operations for it.
            host.Run(form =>
            {
                var tile = Tile(Screen<IntrusionMainView>(form), "Ground floor");
                // The tile is selected first, so the right-click's menu is built for this
                // partition.
                tile.SelectItem();
                typeof(GridViewItem).GetMethod("MainPanel_MouseUp", Private).Invoke(tile, new object[] { new NMouseButtonEventArgs { Button = ENMouseButtons.Right } });
                return true;
            });
            // The menu counts as shown only once it has three items and the tile's private popup
            // reports being open.
            host.WaitFor(form => WebUiHost.Field<ContextMenus>(Screen<IntrusionMainView>(form), "contextMenus").IntrusionPartitionContextMenu.ContextMenu.Count == 3
                && WebUiHost.Field<NPopupWindow>(WebUiHost.Field<ContextMenuControl>(Tile(Screen<IntrusionMainView>(form), "Ground floor"), "contextMenu"), "popupWindow")?.IsOpened == true);
            host.Run(form =>
            {
                var screen = Screen<IntrusionMainView>(form);
                // Single throws if no item, or more than one item, reads "Arm away".
                var arm = WebUiHost.Field<ContextMenus>(screen, "contextMenus").IntrusionPartitionContextMenu.ContextMenu
                    .OfType<ContextMenuItemModel>().Single(i => i.Text == "Arm away");
                ClickMenu(WebUiHost.Field<ContextMenuControl>(Tile(screen, "Ground floor"), "contextMenu"), arm);
                return true;
            });

            host.WaitFor(form => PartitionState(form) == PanelComponentStateDescriptionForPartitionType.Armed_Away);
        }

        [Fact]
        public void Job3_AWatchedAccessEventsContextMenuOpensItsDoorWhichIsThenUnlocked()
        {
            host.Run(form =>
            {
                form.MainTab.AddTabPage(form.Context.Menu.OperationDevicesMenu);
                return true;
            });
            host.WaitFor(form => Screen<DeviceMainView>(form) != null && Tile(Screen<DeviceMainView>(form), "Front door") != null);

            // The operator opens the watch list and watches the front door (its side button), then
            // an access event on it comes.
            host.Run(form =>
            {
                // Opens the watch list through MainTabControl's private click handler, passing a
                // null sender.
                typeof(Renvenor.Entrapass.Web.UI.Tabs.MainTabControl).GetMethod("WatchlistButton_Click", Private).Invoke(form.MainTab, new object[] { null, EventArgs.Empty });
                var tile = Tile(Screen<DeviceMainView>(form), "Front door");
                // The side button's handler runs only when the door is not monitored yet, and its
                // CurrentTargetNode tells the screen which side element was clicked.
                if (!tile.Monitored)
                {
                    var button = WebUiHost.Field<NButton>(tile, "monitoredButton");
                    Screen<DeviceMainView>(form).GetType().GetMethod("DeviceGridViewItem_SideElementClicked", Private)
                        .Invoke(Screen<DeviceMainView>(form), new object[] { new NMouseButtonEventArgs { CurrentTargetNode = button } });
                }

                // An access event for door 1 on watch list 1, dated a second ahead of now.
                var access = new EventInfoModel
                {
                    EventDateTime = DateTime.Now.AddSeconds(1),
                    EventText = "Access granted",
                    Parameter1Component = ComponentType.Door,
                    Parameter1Id = 1,
                    Parameter1Text = "Front door",
                    WatchList = 1,
                    Color = "65280",
                };
                // The creation time is stored before the event is added to Events, so it is
                // already there when the add is handled.
                form.Context.EventsViewModel.TimeCreated[access] = DateTime.Now;
                form.Context.EventsViewModel.Events.Add(access);
                return true;
            });

            host.Run(form =>
            {
                var watchlist = WebUiHost.Field<WatchlistControl>(form.MainTab, "watchlistPanel");
                // Takes the last item control, which the test treats as the event it just added.
                var item = WebUiHost.Field<EventListControl>(watchlist, "eventControl").Controls.OfType<EventListItemControl>().Last();
                typeof(EventListItemControl).GetMethod("MainPanel_MouseUp", Private).Invoke(item, new object[] { new NMouseButtonEventArgs { Button = ENMouseButtons.Right } });
                // The Display Device item must be enabled before it is clicked; a disabled item
                // fails the test here rather than hanging a later wait.
                var displayDevice = WebUiHost.Field<EventListItemViewModel>(item, "viewModel").ContextMenus.EventListContextMenu.DisplayDevice;
                Assert.True(displayDevice.Enabled);
                ClickMenu(WebUiHost.Field<ContextMenuControl>(item, "contextMenu"), displayDevice);
                return true;
            });

            // The devices screen opens on the event's door, selected; the operator unlocks it.
            host.WaitFor(form => WebUiHost.Field<bool>(Screen<DeviceMainView>(form), "selectComponentOnLoad")
                && Devices(form).SelectedDoors.Any(d => d.Id == 1) && LockState(form, 1) != null);
            host.WaitFor(form => WebUiHost.Field<NButtonBase>(Screen<DeviceMainView>(form), "unlockButton").Enabled);
            // The button name goes to Run as its second argument, so one lambda checks all three
            // buttons.
            Assert.All(new[] { "lockButton", "unlockButton", "backToScheduleDoorButton" },
                button => Assert.Equal(ENVisibility.Visible, host.Run((form, name) => WebUiHost.Field<NButtonBase>(Screen<DeviceMainView>(form), name).Visibility, button)));
            host.Run(form =>
            {
                WebUiHost.Field<NButtonBase>(Screen<DeviceMainView>(form), "unlockButton").DoClick();
                return true;
            });
            host.WaitFor(form => LockState(form, 1) == LockStateEnum.UnlockOperator);
        }

        [Fact]
        public void Job4_TheDoorLockTestAgreesWithTheLockIconAndAWirelessDoorsOverlayShowsItsOwnBadge()
        {
            // The states whose lock icon is the unlocked one are the states the lock test reads
            // as unlocked.
            var states = Enum.GetValues(typeof(LockStateEnum)).Cast<LockStateEnum>().ToArray();
            // Both sequences follow enum order, so they match only if the converter's unlocked
            // icon and IsUnLocked agree for every LockStateEnum value.
            Assert.Equal(states.Where(s => Resource(new DoorLockStateToSymbolConverter().ConvertTo(null, null, s, typeof(NImage))) == CResources.RIMG_Devices_Status_unlock_success_small_png),
                states.Where(DoorLockStateToSymbolConverter.IsUnLocked));

            // A state not set shows the state-not-set badge, as the door tile's overlay does.
            var overlay = new DoorOverlayByStateToSymbolConverter(null);
            Assert.Equal(CResources.RIMG_Various_salto_state_not_set_png, Resource(overlay.ConvertTo(null, null, OverlayEnum.StateNotSet, typeof(NImage))));
            // RecentlyPunched maps to the application-not-connected badge, not to a badge of its
            // own name.
            Assert.Equal(CResources.RIMG_Various_salto_application_not_connected_png, Resource(overlay.ConvertTo(null, null, OverlayEnum.RecentlyPunched, typeof(NImage))));
        }

        /// <summary>Set in the program's domain when the watched event's elapsed time is refreshed.</summary>
        private static bool? elapsedRefreshedOffUiThread;

        [Fact]
        public void Job5_TheWatchedEventsElapsedTimeIsRefreshedOnTheUiThread()
        {
            // The access event watched in Job3 is in the watch list; its elapsed time is refreshed
            // every 5 seconds.
            host.Run(form =>
            {
                var list = WebUiHost.Field<EventListControl>(WebUiHost.Field<WatchlistControl>(form.MainTab, "watchlistPanel"), "eventControl");
                // Any property change on the last item's view model records InvokeRequired, and
                // each later change overwrites it; true would mean the refresh ran off the UI
                // thread.
                WebUiHost.Field<System.Collections.Generic.List<EventListItemViewModel>>(list, "eventListItemViewModels").Last().PropertyChanged
                    += (s, e) => elapsedRefreshedOffUiThread = form.InvokeRequired;
                return true;
            });
            host.WaitFor(form => elapsedRefreshedOffUiThread != null);
            Assert.False(host.Run(form => elapsedRefreshedOffUiThread.Value));
        }

        /// <summary>Set in the program's domain when a screen's states are loaded anew.</summary>
        private static bool? statesLoadedOffUiThread;

        /// <summary>
        /// Makes the next tick of the screen's state timer load its states anew, as a scroll does,
        /// and notes the thread on which they are set.
        /// </summary>
        private static bool WatchTheNextStatesLoad(MainForm form, object screen, System.ComponentModel.INotifyPropertyChanged viewModel)
        {
            // Reset before subscribing, so a value from an earlier screen is not mistaken for this
            // one.
            statesLoadedOffUiThread = null;
            viewModel.PropertyChanged += (s, e) =>
            {
                // Only the first AllComponentsStates change is recorded, so later ticks cannot
                // overwrite the result.
                if (e.PropertyName == "AllComponentsStates" && statesLoadedOffUiThread == null)
                {
                    statesLoadedOffUiThread = form.InvokeRequired;
                }
            };
            // Sets the private flag that the screen's state timer checks, making its next tick
            // reload every state.
            screen.GetType().GetField("forceStatusRefreshByScrolling", Private).SetValue(screen, true);
            return true;
        }

        private static bool WatchTheNextRefill(MainForm form, System.ComponentModel.INotifyPropertyChanged state)
        {
            statesLoadedOffUiThread = null;
            // The ?? keeps the first recorded value, whichever property of the state object
            // changes.
            state.PropertyChanged += (s, e) => statesLoadedOffUiThread = statesLoadedOffUiThread ?? form.InvokeRequired;
            return true;
        }

        [Fact]
        public void Job6_TheIntrusionAndDeviceStatesAreRefreshedOnTheUiThread()
        {
            host.Run(form =>
            {
                form.MainTab.AddTabPage(form.Context.Menu.OperationIntrusionsMenu);
                return true;
            });
            host.WaitFor(form => Screen<IntrusionMainView>(form) != null && PartitionState(form) != null);
            // Intrusion is checked first, then devices, and each run resets the shared flag before
            // watching.
            host.Run(form => WatchTheNextStatesLoad(form, Screen<IntrusionMainView>(form), Intrusion(form)));
            host.WaitFor(form => statesLoadedOffUiThread != null);
            Assert.False(host.Run(form => statesLoadedOffUiThread.Value));

            host.Run(form =>
            {
                form.MainTab.AddTabPage(form.Context.Menu.OperationDevicesMenu);
                return true;
            });
            host.WaitFor(form => Screen<DeviceMainView>(form) != null && LockState(form, 1) != null);
            host.Run(form => WatchTheNextStatesLoad(form, Screen<DeviceMainView>(form), Devices(form)));
            host.WaitFor(form => statesLoadedOffUiThread != null);
            Assert.False(host.Run(form => statesLoadedOffUiThread.Value));

            // The ticks after refill the loaded states in place, and the door's bindings follow.
            host.Run(form => WatchTheNextRefill(form, Devices(form).AllDoorsStates.Single(s => s.Key.Id == 1).Value));
            host.WaitFor(form => statesLoadedOffUiThread != null);
            Assert.False(host.Run(form => statesLoadedOffUiThread.Value));
        }
    }
}
