/*
 * Builds the door command menu once, then refreshes and runs it for each selection.
 * BuildContextMenu creates every item disabled and tagged with its DoorCommandType. UpdateAsync
 * reads the selected doors' states and exit reader states to set each item's Enabled, and swaps
 * between the plain entry items and the entry/exit parent items. A command, such as an item's Tag,
 * is then passed to ExecuteCommandAsync, which turns it into a DoorService call or opens a window
 * or tab. TemporaryUnlockTimer is shared by the temporary unlock item's text and the temporary
 * unlock command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    /// <summary>
    /// Menu of the commands on selected doors. A door with an exit reader gets the reader commands
    /// (arm, disarm, enable, disable) as sub menus with an entry and an exit item; a door without one
    /// gets the plain entry items.
    /// </summary>
    public class DoorContextMenu : ContextMenuBase
    {
        /// <summary>
        /// Default temporary unlock time of 10 seconds, used until the setter changes it.
        /// </summary>
        private TimeSpan temporaryUnlockTimer = new TimeSpan(0, 0, 10);

        /// <summary>
        /// The setter also rewrites the TemporaryUnlock item's text, so it needs BuildContextMenu
        /// to have created that item first. With 10 seconds the text ends in " (00:00:10)"; the hh
        /// part shows only the hours part of the span, not the days.
        /// </summary>
        public TimeSpan TemporaryUnlockTimer
        {
            get => this.temporaryUnlockTimer;
            set
            {
                this.temporaryUnlockTimer = value;
                this.TemporaryUnlock.Text = SR.TemporaryUnlock + " (" + this.temporaryUnlockTimer.ToString("hh\\:mm\\:ss") + ")";
            }
        }

        public ContextMenuItemModel LockDoor { get; private set; }

        public ContextMenuItemModel UnlockDoor { get; private set; }

        public ContextMenuItemModel OneTimeAccess { get; private set; }

        public ContextMenuItemModel TemporaryUnlock { get; private set; }

        public ContextMenuItemModel BackToSchedule { get; private set; }

        public ContextMenuItemModel SetUnlockSchedule { get; private set; }

        public ContextMenuItemModel ClearUnlockSchedule { get; private set; }

        /// <summary>
        /// The plain entry reader items are shown only while no selected door has an exit reader.
        /// They send the same commands as the Entry children of the parent items below.
        /// </summary>
        public ContextMenuItemModel ArmEntryDoor { get; private set; }

        public ContextMenuItemModel DisarmEntryDoor { get; private set; }

        public ContextMenuItemModel EnableEntryReader { get; private set; }

        public ContextMenuItemModel DisableEntryReader { get; private set; }

        public ContextMenuItemModel ArmDoor { get; private set; }

        /// <summary>
        /// The Entry and Exit children of ArmDoor. The other SubMenu pairs sit under DisarmDoor,
        /// EnableReader and DisableReader in the same way.
        /// </summary>
        public ContextMenuItemModel ArmEntryDoorSubMenu { get; private set; }

        public ContextMenuItemModel ArmExitDoorSubMenu { get; private set; }

        public ContextMenuItemModel DisarmDoor { get; private set; }

        public ContextMenuItemModel DisarmEntryDoorSubMenu { get; private set; }

        public ContextMenuItemModel DisarmExitDoorSubMenu { get; private set; }

        public ContextMenuItemModel EnableReader { get; private set; }

        public ContextMenuItemModel EnableEntryReaderSubMenu { get; private set; }

        public ContextMenuItemModel EnableExitReaderSubMenu { get; private set; }

        public ContextMenuItemModel DisableReader { get; private set; }

        public ContextMenuItemModel DisableEntryReaderSubMenu { get; private set; }

        public ContextMenuItemModel DisableExitReaderSubMenu { get; private set; }

        public ContextMenuItemModel DisableDoorContact { get; private set; }

        public ContextMenuItemModel DoorContactBackToSchedule { get; private set; }

        public ContextMenuItemModel DisplayVideo { get; private set; }

        public ContextMenuItemModel LastAccess { get; private set; }

        public ContextMenuItemModel FullStatus { get; private set; }

        public ContextMenuItemModel EditInNewTab { get; private set; }

        protected override void BuildContextMenu()
        {
            // Every command item starts disabled, so nothing can be run before UpdateAsync has
            // judged the selection. Tag carries the command for ExecuteCommandAsync, and an icon
            // is created only when an image type is given.
            ContextMenuItemModel Item(string text, DoorCommandType command, ImageType? image = null) =>
                new ContextMenuItemModel(text)
                {
                    Icon = image.HasValue ? CImageBoxVariable.CreateImageBox(image.Value) : null,
                    Tag = command,
                    Enabled = false,
                };

            // A new list each time, so rebuilding replaces the whole menu and all item properties
            // point to fresh items.
            this.ContextMenu = new List<ContextMenuItemModelBase>();
            this.LockDoor = Item(SR.Lock, DoorCommandType.Lock);
            this.UnlockDoor = Item(SR.Unlock, DoorCommandType.Unlock);
            this.OneTimeAccess = Item(SR.OneTimeAccess, DoorCommandType.OneTimeAccess);
            // Text starts empty and is filled by the TemporaryUnlockTimer setter.
            this.TemporaryUnlock = Item(string.Empty, DoorCommandType.TemporaryUnlock, ImageType.Temporarily);
            this.BackToSchedule = Item(SR.BackToSchedule, DoorCommandType.BackToSchedule);
            this.SetUnlockSchedule = Item(SR.UnlockSchedule, DoorCommandType.SetUnlockSchedule);
            this.ClearUnlockSchedule = Item(SR.Clear, DoorCommandType.ClearUnlockSchedule);

            this.ArmEntryDoor = Item(SR.Arm, DoorCommandType.ArmEntryReader);
            this.DisarmEntryDoor = Item(SR.Disarm, DoorCommandType.DisarmEntryReader);
            this.EnableEntryReader = Item(SR.EnableReader, DoorCommandType.EnableEntryReader);
            this.DisableEntryReader = Item(SR.DisableReader, DoorCommandType.DisableEntryReader);

            this.ArmEntryDoorSubMenu = Item(SR.Entry, DoorCommandType.ArmEntryReader);
            this.ArmExitDoorSubMenu = Item(SR.Exit, DoorCommandType.ArmExitReader);
            // The four parent items have no Tag and run no command themselves; they start
            // collapsed until UpdateAsync shows them for doors with an exit reader.
            this.ArmDoor = new ContextMenuItemModel(SR.Arm) { ChildItems = new[] { this.ArmEntryDoorSubMenu, this.ArmExitDoorSubMenu }, Visibility = ENVisibility.Collapsed };
            this.DisarmEntryDoorSubMenu = Item(SR.Entry, DoorCommandType.DisarmEntryReader);
            this.DisarmExitDoorSubMenu = Item(SR.Exit, DoorCommandType.DisarmExitReader);
            this.DisarmDoor = new ContextMenuItemModel(SR.Disarm) { ChildItems = new[] { this.DisarmEntryDoorSubMenu, this.DisarmExitDoorSubMenu }, Visibility = ENVisibility.Collapsed };
            this.EnableEntryReaderSubMenu = Item(SR.Entry, DoorCommandType.EnableEntryReader);
            this.EnableExitReaderSubMenu = Item(SR.Exit, DoorCommandType.EnableExitReader);
            this.EnableReader = new ContextMenuItemModel(SR.EnableReader) { ChildItems = new[] { this.EnableEntryReaderSubMenu, this.EnableExitReaderSubMenu }, Visibility = ENVisibility.Collapsed };
            this.DisableEntryReaderSubMenu = Item(SR.Entry, DoorCommandType.DisableEntryReader);
            this.DisableExitReaderSubMenu = Item(SR.Exit, DoorCommandType.DisableExitReader);
            this.DisableReader = new ContextMenuItemModel(SR.DisableReader) { ChildItems = new[] { this.DisableEntryReaderSubMenu, this.DisableExitReaderSubMenu }, Visibility = ENVisibility.Collapsed };

            this.DisableDoorContact = Item(SR.DisableDoorContact, DoorCommandType.DisableDoorContact);
            this.DoorContactBackToSchedule = Item(SR.DoorContactBackToSchedule, DoorCommandType.DoorContactBackToSchedule);
            this.DisplayVideo = Item(SR.Video, DoorCommandType.DisplayVideo, ImageType.Video);
            this.LastAccess = Item(SR.LastAccessToThisDoor, DoorCommandType.LastAccessEntryDoor);
            this.FullStatus = Item(SR.FullStatus, DoorCommandType.FullStatus, ImageType.FullStatus);
            this.EditInNewTab = Item(SR.EditInNewTab, DoorCommandType.EditInNewTab, ImageType.Edit);

            this.ContextMenu.Add(this.LockDoor);
            this.ContextMenu.Add(this.UnlockDoor);
            this.ContextMenu.Add(this.OneTimeAccess);
            this.ContextMenu.Add(this.TemporaryUnlock);
            this.ContextMenu.Add(this.BackToSchedule);
            this.ContextMenu.Add(this.SetUnlockSchedule);
            this.ContextMenu.Add(this.ClearUnlockSchedule);
            // Each plain entry item is followed by its parent item, so whichever of the two is
            // visible takes the same place in the menu.
            this.ContextMenu.Add(this.ArmEntryDoor);
            this.ContextMenu.Add(this.ArmDoor);
            this.ContextMenu.Add(this.DisarmEntryDoor);
            this.ContextMenu.Add(this.DisarmDoor);
            this.ContextMenu.Add(this.EnableEntryReader);
            this.ContextMenu.Add(this.EnableReader);
            this.ContextMenu.Add(this.DisableEntryReader);
            this.ContextMenu.Add(this.DisableReader);
            this.ContextMenu.Add(this.DisableDoorContact);
            this.ContextMenu.Add(this.DoorContactBackToSchedule);
            this.ContextMenu.Add(this.DisplayVideo);
            this.ContextMenu.Add(this.LastAccess);
            this.ContextMenu.Add(this.FullStatus);
            // The separator sets EditInNewTab apart from the door commands.
            this.ContextMenu.Add(new ContextMenuSeperatorModel());
            this.ContextMenu.Add(this.EditInNewTab);
        }

        public override void Reset()
        {
            base.Reset();
            // The eight entry and exit items are reachable only through the parents' ChildItems,
            // not from the top-level list, so they are disabled here one by one.
            foreach (var item in new[] { this.ArmEntryDoorSubMenu, this.ArmExitDoorSubMenu, this.DisarmEntryDoorSubMenu, this.DisarmExitDoorSubMenu, this.EnableEntryReaderSubMenu, this.EnableExitReaderSubMenu, this.DisableEntryReaderSubMenu, this.DisableExitReaderSubMenu })
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the commands the selected doors' states allow. A missing state, or a door the
        /// controller no longer has, disables every command sent to the doors; the exit states are
        /// those of the doors' exit readers, null or empty when none has one.
        /// </summary>
        public Task UpdateAsync(IEnumerable<DoorStateItemModel> states, IEnumerable<DoorFieldModel> doors, IEnumerable<DoorStateItemModel> exitStates, CancellationToken cancellationToken)
        {
            // A null states list becomes empty, which makes anyMissing true and disables every
            // door command.
            var stateList = (states ?? Enumerable.Empty<DoorStateItemModel>()).ToList();
            // Null exit states are dropped, so hasExit is true only when at least one real exit
            // reader state is present.
            var exitStateList = (exitStates ?? Enumerable.Empty<DoorStateItemModel>()).Where(s => s != null).ToList();
            // Zero or one door counts as a single selection.
            var isSingle = doors.Count() <= 1;
            // For example, with states [Lock, null] anyMissing is true and every command sent to
            // the doors is disabled, even though the first door is fine.
            var anyMissing = stateList.Count == 0 || stateList.Any(s => s == null || s.DoorExist == false);
            var hasExit = exitStateList.Count > 0;

            // Lock is offered if any door is not locked, and Unlock if any door is not unlocked by
            // the operator. With [Lock, UnlockOperator] both items are enabled.
            this.LockDoor.Enabled = !anyMissing && stateList.Any(s => s.LockState != LockStateEnum.Lock);
            this.UnlockDoor.Enabled = !anyMissing && stateList.Any(s => s.LockState != LockStateEnum.UnlockOperator);
            this.OneTimeAccess.Enabled = !anyMissing;
            this.TemporaryUnlock.Enabled = !anyMissing;
            this.BackToSchedule.Enabled = !anyMissing;
            // Setting a schedule opens a window for one door, so it also needs a single selection.
            this.SetUnlockSchedule.Enabled = !anyMissing && isSingle;
            this.ClearUnlockSchedule.Enabled = !anyMissing;

            // The arm commands are offered only for doors that report an armed state.
            var armable = !anyMissing && stateList.Any(s => s.Armed.HasValue);
            // ActionButtonVisible follows armable alone, whether or not there is an exit reader.
            this.ArmEntryDoor.ActionButtonVisible = armable;
            // Armed != true also counts a null Armed. With states Armed [true, null], both Arm and
            // Disarm are enabled.
            this.ArmEntryDoor.Enabled = armable && !hasExit && stateList.Any(s => s.Armed != true);
            this.DisarmEntryDoor.Enabled = armable && !hasExit && stateList.Any(s => s.Armed == true);
            this.EnableEntryReader.Enabled = !anyMissing && !hasExit && stateList.Any(s => s.ReaderDisable == true);
            this.DisableEntryReader.Enabled = !anyMissing && !hasExit && stateList.Any(s => s.ReaderDisable != true);

            // Entry arming is judged from the doors' Armed and exit arming from their Armed2. Both
            // come from the door states, not from exitStateList.
            this.ArmEntryDoorSubMenu.Enabled = armable && hasExit && stateList.Any(s => s.Armed != true);
            this.DisarmEntryDoorSubMenu.Enabled = armable && hasExit && stateList.Any(s => s.Armed == true);
            this.ArmExitDoorSubMenu.Enabled = armable && hasExit && stateList.Any(s => s.Armed2 != true);
            this.DisarmExitDoorSubMenu.Enabled = armable && hasExit && stateList.Any(s => s.Armed2 == true);
            this.EnableEntryReaderSubMenu.Enabled = !anyMissing && hasExit && stateList.Any(s => s.ReaderDisable == true);
            this.DisableEntryReaderSubMenu.Enabled = !anyMissing && hasExit && stateList.Any(s => s.ReaderDisable != true);
            // Only enabling and disabling the exit reader is judged from the exit reader states
            // themselves.
            this.EnableExitReaderSubMenu.Enabled = !anyMissing && hasExit && exitStateList.Any(s => s.ReaderDisable == true);
            this.DisableExitReaderSubMenu.Enabled = !anyMissing && hasExit && exitStateList.Any(s => s.ReaderDisable != true);

            // Either the plain entry items or the entry/exit sub menus are shown.
            var plain = hasExit ? ENVisibility.Collapsed : ENVisibility.Visible;
            var sub = hasExit ? ENVisibility.Visible : ENVisibility.Collapsed;
            // Chained assignment: all four plain items get the same visibility, and the four
            // parents below get the opposite.
            this.ArmEntryDoor.Visibility = this.DisarmEntryDoor.Visibility = this.EnableEntryReader.Visibility = this.DisableEntryReader.Visibility = plain;
            this.ArmDoor.Visibility = this.DisarmDoor.Visibility = this.EnableReader.Visibility = this.DisableReader.Visibility = sub;

            this.DisableDoorContact.Enabled = !anyMissing;
            this.DoorContactBackToSchedule.Enabled = !anyMissing;
            // LastAccess also needs every state present. FullStatus needs only a single selection,
            // so it stays enabled for a door with a missing state.
            this.LastAccess.Enabled = isSingle && !anyMissing;
            this.FullStatus.Enabled = isSingle;
            // Editing needs the hardware setup menu and door setup, and the Modify right on doors.
            this.EditInNewTab.Enabled = isSingle
                && ApplicationContext.Current.SmartService.Operator.HardwareSetupMenu == AccessSimpleRights.All
                && ApplicationContext.Current.SmartService.Operator.HardwareSetupDoor == AccessSimpleRights.All
                && ApplicationContext.Current.SmartService.Operator.DeviceDoorRight.HasFlag(AccessExtendedRights.Modify);
            // All the work is synchronous; the Task return only matches the asynchronous call
            // pattern.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Single-door form: the door and its exit door (null when it has none).
        /// </summary>
        public Task ExecuteCommandAsync(DoorFieldModel door, DoorFieldModel exitDoor, IReadOnlyDictionary<IComponent, DoorStateItemModel> states, DoorCommandType commandType, IView view, CancellationToken cancellationToken)
        {
            // Wraps the door in a one-item array. A null exit door becomes an empty array, so an
            // exit command sent through this form passes an empty id list.
            return this.ExecuteCommandAsync(new[] { door }, exitDoor != null ? new[] { exitDoor } : new DoorFieldModel[0], states, commandType, view, cancellationToken);
        }

        /// <summary>
        /// Sends the command to the doors (the exit commands to their exit doors). Commands that open
        /// a window or a tab clear the view's busy state themselves.
        /// </summary>
        public async Task ExecuteCommandAsync(IEnumerable<DoorFieldModel> doors, IEnumerable<DoorFieldModel> exitDoors, IReadOnlyDictionary<IComponent, DoorStateItemModel> states, DoorCommandType commandType, IView view, CancellationToken cancellationToken)
        {
            var doorService = ApplicationContext.Current.DoorService;
            // Entry commands act on ids and exit commands on exitIds. A null exitDoors list and
            // null entries in it are skipped.
            var ids = doors.Select(d => d.Id).ToList();
            var exitIds = (exitDoors ?? Enumerable.Empty<DoorFieldModel>()).Where(d => d != null).Select(d => d.Id).ToList();
            // Each case awaits at most one service call. Commands that open a window, a dialog or
            // a tab need at least one door, because they read doors.First().
            switch (commandType)
            {
                case DoorCommandType.Lock:
                    await doorService.LockAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.Unlock:
                    await doorService.UnlockAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.OneTimeAccess:
                    await doorService.OneTimeAccessAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.TemporaryUnlock:
                    // An out-of-range timer sends nothing; the busy state is cleared because no
                    // service call will complete to clear it.
                    if (DeviceTemporaryTimerHelper.IsTemporaryTimerValid(this.TemporaryUnlockTimer))
                    {
                        // The break here skips the error path below, which runs only when the
                        // timer check fails.
                        await doorService.UnlockTemporaryAsync(ids, this.TemporaryUnlockTimer, cancellationToken);
                        break;
                    }

                    view.IsBusy = false;
                    ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.TemporaryActivationTimerMinMaxValue);
                    break;
                case DoorCommandType.BackToSchedule:
                    await doorService.BackToScheduleAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.SetUnlockSchedule:
                    view.IsBusy = false;
                    // Only the first door's schedule is opened, which matches UpdateAsync allowing
                    // this item for one door only.
                    Controls.ScheduleControl.ScheduleWindow.ScheduleWindowView.OpenDoorScheduleWindow(doors.First());
                    break;
                case DoorCommandType.ClearUnlockSchedule:
                    await doorService.ClearUnlockScheduleAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.ArmEntryReader:
                    await doorService.ArmAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.ArmExitReader:
                    await doorService.ArmAsync(exitIds, cancellationToken);
                    break;
                case DoorCommandType.DisarmEntryReader:
                    await doorService.DisarmAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.DisarmExitReader:
                    await doorService.DisarmAsync(exitIds, cancellationToken);
                    break;
                case DoorCommandType.EnableEntryReader:
                    await doorService.EnableReaderAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.EnableExitReader:
                    await doorService.EnableReaderAsync(exitIds, cancellationToken);
                    break;
                case DoorCommandType.DisableEntryReader:
                    await doorService.DisableReaderAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.DisableExitReader:
                    await doorService.DisableReaderAsync(exitIds, cancellationToken);
                    break;
                case DoorCommandType.DisableDoorContact:
                    await doorService.DoorContactDisableAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.DoorContactBackToSchedule:
                    await doorService.DoorContactBackToScheduleAsync(ids, cancellationToken);
                    break;
                case DoorCommandType.FullStatus:
                    view.IsBusy = false;
                    ContextMenus.ShowFullStatus(ids.FirstOrDefault(), cancellationToken);
                    break;
                case DoorCommandType.LastAccessEntryDoor:
                    view.IsBusy = false;
                    // A door with no DoorAccess value is treated as an entry door.
                    ContextMenus.ShowLastAccess(ids.FirstOrDefault(), doors.First().DoorAccess.GetValueOrDefault(DoorTypes.Entry));
                    break;
                case DoorCommandType.LastAccessExitDoor:
                    view.IsBusy = false;
                    ContextMenus.ShowLastAccess(exitIds.FirstOrDefault(), DoorTypes.Exit);
                    break;
                case DoorCommandType.EditInNewTab:
                    view.IsBusy = false;
                    // Busy is cleared before the controller lookup is awaited, so the view is not
                    // held busy while the tab is prepared.
                    var door = doors.First();
                    var controller = await ApplicationContext.Current.ControllerService.GetAsync(door.ControllerId, cancellationToken);
                    // If the controller lookup returns null, the door view gets a null controller
                    // name instead of throwing.
                    ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.HardwareSetupMenu, () => new Operation.Door.DoorView(door, controller?.PrimaryName));
                    break;
                default:
                    // Display video names no camera of the door here; nothing is sent.
                    view.IsBusy = false;
                    break;
            }
        }
    }
}
