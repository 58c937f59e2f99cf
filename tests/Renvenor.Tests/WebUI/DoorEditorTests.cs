/*
 * Drives the running program's door screens through the shared WebUiHost. Each fact walks the
 * Hardware setup hierarchy down to a door with OpenDoor. It then reaches the door screen's private
 * controls and view models by reflection, sets values, presses OK and checks what the screen
 * shows. Saved values are read back from the door service by ReadBack and compared as one
 * '|'-joined string. Work on the form goes through host.Run, and asynchronous service calls made
 * inside it are blocked on with Wait. Two static fields keep the encoder window and an information
 * panel between the call that finds them and the checks that use them.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Door.Elevator;
using Renvenor.Entrapass.Web.UI.Controls.Door.Information;
using Renvenor.Entrapass.Web.UI.Controls.Door.Intrusion;
using Renvenor.Entrapass.Web.UI.Controls.Door.Salto;
using Renvenor.Entrapass.Web.UI.Controls.Hierarchy;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Host.PlatformDependent;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup;
using Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe;
using Renvenor.Entrapass.Web.UI.Controls.ScheduleControl;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Resources;
using Xunit;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The door editor jobs from the program's start, on one running program: the door
    /// installer logs in, opens Hardware setup and picks a door of the tower controller, which pushes the
    /// door screen (its information, its tabs: elevator, intrusion, Salto); and the PPD encoder's table.
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class DoorEditorTests : IClassFixture<WebUiHost>
    {
        private readonly WebUiHost host;

        /// <summary>
        /// The host is one fixture instance for the whole class, so only the first constructed
        /// instance finds MainTab null and logs in; later facts reuse that session and whatever
        /// screen the previous fact left open.
        /// </summary>
        public DoorEditorTests(WebUiHost host)
        {
            this.host = host;
            if (host.Run(form => form.MainTab == null))
            {
                host.LogIn("doors", "doors");
            }
        }

        /// <summary>
        /// Task.Run starts the work on a pool thread, so its awaits resume there instead of needing
        /// the calling thread, which GetResult keeps blocked until the work ends;
        /// GetAwaiter().GetResult() rethrows the work's own exception rather than an
        /// AggregateException.
        /// </summary>
        private static T Wait<T>(Func<Task<T>> work) => Task.Run(work).GetAwaiter().GetResult();

        /// <summary>The view on top of the last tab's navigation.</summary>
        private static IView Top(MainForm form) => form.MainTab.GetTabViewModels().Last().FirstItem.View.Navigation.PeekView();

        /// <summary>
        /// Reads the hierarchy control's non-public SessionsList by reflection and returns its
        /// sessions as an array; callers use an index into that array as the hierarchy level, 0 for
        /// sites up to 3 for a controller's devices.
        /// </summary>
        private static HierarchyControlSession[] Sessions(MainForm form)
        {
            var hierarchy = WebUiHost.Field<HierarchyControl>(form.MainTab.GetTabViewModels().Last().FirstItem.View, "hierarchyControl");
            var sessions = (System.Collections.Generic.Dictionary<HierarchyControlSession, NWidget>)typeof(HierarchyControl)
                .GetProperty("SessionsList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(hierarchy);
            return sessions.Keys.ToArray();
        }

        /// <summary>
        /// levelAndName is "level|name", e.g. "2|Tower controller" looks in session 2 for an item
        /// named Tower controller; a name holding '|' cannot be given.
        /// </summary>
        private static bool Select(MainForm form, string levelAndName)
        {
            var parts = levelAndName.Split('|');
            var sessions = Sessions(form);
            // A level not created yet, or a session whose Items is still null, gives null instead
            // of throwing, so the false result lets the wait try again.
            var item = sessions.Length > int.Parse(parts[0]) ? sessions[int.Parse(parts[0])].Items?.FirstOrDefault(i => i.Name == parts[1]) : null;
            item?.ForceSelect();
            return item != null;
        }

        /// <summary>Whether the hierarchy holds the controllers of the named connection.</summary>
        private static bool ControllersRead(MainForm form, string connection)
        {
            // Session 1 holds the connections; the connection counts as read once its ItemRef is a
            // key of the control's non-public ControllerHierarchyItems.
            var item = Sessions(form)[1].Items?.FirstOrDefault(i => i.Name == connection);
            var hierarchy = WebUiHost.Field<HierarchyControl>(form.MainTab.GetTabViewModels().Last().FirstItem.View, "hierarchyControl");
            var read = (System.Collections.IDictionary)typeof(HierarchyControl)
                .GetProperty("ControllerHierarchyItems", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(hierarchy);
            return item != null && read.Contains(item.ItemRef);
        }

        /// <summary>Opens Hardware setup and picks the tower controller's door, which pushes the door screen.</summary>
        private void OpenDoor(string door)
        {
            // The tab page is added from inside host.Run; the wait below returns only once
            // Hardware setup is the top view.
            host.Run(form => { form.MainTab.AddTabPage(form.Context.Menu.HardwareSetupMenu); return true; });
            host.WaitFor(form => Top(form) is HardwareSetupView);
            var path = new[] { "Head office", "Main site", "Tower controller", door };
            // The four names map in turn onto levels 0 to 3: site, connection, controller, and the
            // door among the controller's devices.
            for (var level = 0; level < path.Length; level++)
            {
                // The connection (level 1) is selected only after its controllers are in the
                // hierarchy's read set.
                if (level == 1)
                {
                    host.WaitFor(ControllersRead, path[level]);
                }

                host.WaitFor(Select, level + "|" + path[level]);
            }

            // The edit button of session 3, the devices level, opens the selected door.
            host.Run(form => { WebUiHost.Field<NButtonBase>(Sessions(form)[3], "buttonEditItem").DoClick(); return true; });

            // The door screen counts as ready only when it is the top view, its tabular content
            // control exists and it is no longer busy, since the tab helpers below read that
            // control.
            host.WaitFor(form => Top(form) is DoorView && WebUiHost.Field<object>(Top(form), "tabularContentControl") != null && !((ContentWidgetBase)Top(form)).IsBusy);
        }

        /// <summary>
        /// The door screen's view model, read from its private viewModel field; its DoorModel is
        /// what Save writes.
        /// </summary>
        private static DoorViewModel Door(MainForm form) => WebUiHost.Field<DoorViewModel>(Top(form), "viewModel");

        private static DoorInformationViewModel Information(MainForm form)
            => WebUiHost.Field<DoorInformationViewModel>(WebUiHost.Field<DoorInformationControl>(Top(form), "doorInformationControl"), "viewModel");

        private static NTextBox UnlockTimeBox(MainForm form)
            => WebUiHost.Field<NTextBox>(WebUiHost.Field<DoorInformationControl>(Top(form), "doorInformationControl"), "unlockTimeMaskedTextBox");

        /// <summary>
        /// Clicks the top view's OK and returns true, so it fits host.Run and host.WaitFor, which
        /// take a predicate on the form.
        /// </summary>
        private static bool Ok(MainForm form)
        {
            WebUiHost.Field<COkCancel>(Top(form), "okCancelButton").OkButton.DoClick();
            return true;
        }

        /// <summary>
        /// Checks for an exact text match among every label under the top view's center widget; a
        /// validation message is found this way.
        /// </summary>
        private static bool Shows(MainForm form, string text)
            => ((Renvenor.Entrapass.Web.UI.Tabs.TabViewBase)Top(form)).GetCenterWidget().GetDescendants().ToEnumerable().OfType<NLabel>().Any(l => l.Text == text);

        /// <summary>
        /// Fields are joined with '|', and a null value prints as nothing, so empty foreign keys
        /// show as adjacent pipes, as in "Tower main entrance|00:00:12|91||||".
        /// </summary>
        private static string ReadBack(MainForm form, int doorId) => Wait(async () =>
        {
            var door = await form.Context.DoorService.GetAsync(doorId, CancellationToken.None);
            return door.PrimaryName + "|" + door.UnlockTime + "|" + door.FkUnlockSchedule + "|" + door.FkElevatorGroup1 + "|" + door.FkElevatorUnlock1 + "|" + door.FkArmRequestInput + "|" + door.FkArmRequestSchedule;
        });

        [Fact]
        public void Job1_ADoorsNameUnlockTimeAndScheduleAreSavedAndADoorWithoutNameIsRefused()
        {
            OpenDoor("Tower entrance");
            // The check waits until the schedule list is filled and the unlock time box shows
            // text, because both load after the screen appears.
            host.WaitFor(form => Information(form) != null && Information(form).Schedules.Any() && !string.IsNullOrEmpty(UnlockTimeBox(form).Text));

            Assert.Equal(new[] { "Office hours", "Night" }, host.Run(form => Information(form).Schedules.Select(s => s.Description).ToArray()));
            // An empty primary name must be refused: the mandatory-field message appears and the
            // door screen stays on top instead of popping.
            host.Run(form =>
            {
                Door(form).DoorModel.PrimaryName = string.Empty;
                return Ok(form);
            });
            host.WaitFor(Shows, SR.FieldMandatory);
            Assert.True(host.Run(form => Top(form) is DoorView));

            // The unlock time shows in its box, and one typed there is saved.
            Assert.Equal("00:00:05", host.Run(form => UnlockTimeBox(form).Text));
            // The name, the unlock time typed as text and the schedule are all set before the
            // single OK.
            host.Run(form =>
            {
                Door(form).DoorModel.PrimaryName = "Tower main entrance";
                UnlockTimeBox(form).Text = "00:00:12";
                // Index 1 of the list ["Office hours", "Night"] is Night, whose id the read-back
                // shows as 91.
                Information(form).SelectedScheduleIndex = 1;
                return Ok(form);
            });
            host.WaitFor(form => Top(form) is HardwareSetupView);

            Assert.Equal("Tower main entrance|00:00:12|91||||", host.Run(ReadBack, 91));
        }

        [Fact]
        public void Job2_ADoorsIntrusionSettingsAndAnElevatorsFloorsAreReadAndSaved()
        {
            OpenDoor("Tower lift");
            // The elevator control is looked up only once the tabular content exists; its view
            // model and floor groups are loaded after the tab is built, so both are part of the
            // wait.
            host.WaitFor(form => WebUiHost.Field<DoorElevatorViewModel>(WebUiHost.Field<object>(Top(form), "tabularContentControl") is object ? Elevator(form) : null, "viewModel") != null
                && WebUiHost.Field<DoorElevatorViewModel>(Elevator(form), "viewModel").FloorGroups.Any());
            Assert.Equal("Lower floors|Office hours", host.Run(form =>
            {
                var elevator = WebUiHost.Field<DoorElevatorViewModel>(Elevator(form), "viewModel");
                return elevator.SelectedFloorGroup1.Description + "|" + elevator.SelectedElevatorSchedule1.Description;
            }));
            host.Run(form =>
            {
                // Choosing the second floor group changes FkElevatorGroup1; the read-back shows 96
                // for it, and 90 for the elevator unlock schedule, which was read as Office hours.
                WebUiHost.Field<DoorElevatorViewModel>(Elevator(form), "viewModel").SelectedFloorGroup1Index = 1;
                return Ok(form);
            });
            host.WaitFor(form => Top(form) is HardwareSetupView);
            // The "0" is FkUnlockSchedule, which this lift door holds as 0.
            Assert.Equal("Tower lift|00:00:05|0|96|90||", host.Run(ReadBack, 92));

            OpenDoor("Tower side door");
            // The intrusion tab's view model (the .2 one) over the door's arm request settings: its lists read by
            // its SetAsync, the stored input and schedule found in them, and another schedule chosen.
            var intrusion = host.Run(form => Wait(async () =>
            {
                // A separate DoorIntrusionViewModel over the same door view model; its SetAsync
                // fills Inputs and Schedules, and its selections write into that door model.
                var model = new DoorIntrusionViewModel(Door(form));
                await model.SetAsync(CancellationToken.None);
                // Single throws unless exactly one schedule carries the door's stored arm request
                // schedule id, so the read also checks that the stored id is in the list.
                var read = model.Inputs.Count + "|" + model.Schedules.Single(x => x.Id == Door(form).DoorModel.FkArmRequestSchedule).Description;
                // Choosing Office hours changes FkArmRequestSchedule, which the OK below saves;
                // the read-back shows it as 90.
                model.SelectedScheduleIndex = model.Schedules.ToList().FindIndex(x => x.Description == "Office hours");
                return read;
            }));
            Assert.Equal("0|Night", intrusion);
            host.Run(form => Ok(form));
            host.WaitFor(form => Top(form) is HardwareSetupView);
            Assert.Equal("Tower side door|00:00:05|0||||90", host.Run(ReadBack, 93));
        }

        /// <summary>The encoder window of this program (its application domain's).</summary>
        private static PPDEncoderWindowView encoderWindow;

        /// <summary>The texts of each row of the encoder window's door table.</summary>
        private static string[] TableRows()
            => WebUiHost.Field<CTable>(WebUiHost.Field<EncoderTableControl>(encoderWindow, "EncoderListTable"), "table").Body.GetDescendants().ToEnumerable()
                .OfType<CTableRow>().Select(r => string.Join(" ", r.GetDescendants().ToEnumerable().OfType<NLabel>().Select(l => l.Text).Where(t => !string.IsNullOrWhiteSpace(t)))).ToArray();

        /// <summary>
        /// The first session whose saltoButton is visible; null until one is shown.
        /// </summary>
        private static NButton SaltoButton(MainForm form)
            => Sessions(form).Select(session => WebUiHost.Field<NButton>(session, "saltoButton")).FirstOrDefault(button => button.Visibility == ENVisibility.Visible);

        /// <summary>
        /// The encoder window is a separate native form, found among the WinForms open forms by its
        /// content type.
        /// </summary>
        private static NativeWindowForm EncoderWindow()
            => System.Windows.Forms.Application.OpenForms.OfType<NativeWindowForm>().FirstOrDefault(w => w.WindowModel.Content is PPDEncoderWindowView);

        /// <summary>
        /// The tabs field of the tabular content is a dictionary whose values are the tab controls;
        /// the elevator tab is the first DoorElevatorControl among them, or null.
        /// </summary>
        private static ControlBase Elevator(MainForm form)
            => WebUiHost.Field<System.Collections.IDictionary>(WebUiHost.Field<object>(Top(form), "tabularContentControl"), "tabs").Values.OfType<DoorElevatorControl>().FirstOrDefault();

        private static SaltoControl Salto(MainForm form)
            => WebUiHost.Field<System.Collections.IDictionary>(WebUiHost.Field<object>(Top(form), "tabularContentControl"), "tabs").Values.OfType<SaltoControl>().FirstOrDefault();

        [Fact]
        public void Job3_ASaltoDoorReadsItsListsFromTheServerAndThePpdEncodersTableListsTheDoors()
        {
            OpenDoor("Tower office");
            // Tower office must be both a Salto door and a door with a Salto control before its
            // Salto lists are read.
            Assert.True(host.Run(form => Door(form).IsSaltoDoor && Door(form).HasSaltoControl));
            // The expected string is read as time zone names, calendar names, automatic change
            // table names, then the door's stored time zone id and open time.
            var salto = host.Run(form => Wait(async () =>
            {
                var model = new SaltoControlViewModel(Door(form));
                await model.SetAsync(CancellationToken.None);
                return string.Join(",", model.TimeZone.Select(t => t.Name)) + "|" + string.Join(",", model.SaltoCalendar.Select(c => c.Name))
                    + "|" + string.Join(",", model.AutomaticChangesList.Select(a => a.Name)) + "|" + Door(form).DoorModel.SaltoDBDoor.ExtWorldTimeZoneID
                    + "|" + Door(form).DoorModel.SaltoDBDoor.OpenTime;
            }));
            Assert.Equal("UTC,Eastern|Standard,Holidays|Weekdays|TZ-2|00:00:06", salto);

            // The Salto tab shows the door's calendar, the second (Holidays).
            host.WaitFor(form => Salto(form) != null && WebUiHost.Field<CComboBox>(Salto(form), "holdidayComboBox").Items.Count > 0);
            Assert.Equal("Holidays", host.Run(form => WebUiHost.Field<CComboBox>(Salto(form), "holdidayComboBox").SelectedItem?.Text));

            // The PPD encoder window: the hardware setup's Salto button, shown for the operator's Salto encoder
            // (login answer) and enabled once the Salto application reads as running, opens it; its encoders
            // and, once read, the table of the Salto doors.
            host.WaitFor(form => SaltoButton(form) != null && SaltoButton(form).Enabled);
            host.Run(form =>
            {
                // The click is queued with BeginInvoke, so host.Run returns before the click runs
                // and does not wait on the window the click opens.
                form.BeginInvoke(new Action(() => SaltoButton(form).DoClick()));
                return true;
            });
            // encoderWindow is assigned inside the wait as a side effect, so TableRows can read it
            // afterwards; the wait holds only once the window's EncoderListTable field is set.
            host.WaitFor(form => EncoderWindow() != null && WebUiHost.Field<EncoderTableControl>(encoderWindow = (PPDEncoderWindowView)EncoderWindow().WindowModel.Content, "EncoderListTable") != null);
            // Each table row becomes its non-blank label texts joined by spaces, and rows are
            // joined by commas, e.g. "Tower office Main site Main site".
            var ppd = host.Run(form => WebUiHost.Field<CComboBox>(encoderWindow, "encoderListComboBox").SelectedItem.Text + "|" + string.Join(",", TableRows()));
            host.Run(form =>
            {
                // The encoder window is closed before the assert, so a failing assert does not
                // leave it open.
                EncoderWindow().Close();
                return true;
            });
            Assert.Equal("Front desk encoder|Tower office Main site Main site,Tower annex Main site Main site", ppd);
        }

        [Fact]
        public void Rule1_AKt400DoorsUnlockTimeOutsideOneTo65535SecondsIsRefusedWithItsMessage()
        {
            OpenDoor("Tower entrance");
            host.WaitFor(form => Information(form) != null && !string.IsNullOrEmpty(UnlockTimeBox(form).Text));

            // 65536 seconds typed in the unlock time box: Save shows the unlock time's message and stays.
            host.Run(form =>
            {
                // 18 × 3600 + 12 × 60 + 16 = 65536 seconds, one above the highest unlock time this
                // door accepts.
                UnlockTimeBox(form).Text = "18:12:16";
                return Ok(form);
            });
            host.WaitFor(Shows, SR.UnlockTimeOfTheKT1AndKT400);
            // The refused value has still reached the model, which holds 65536 seconds while the
            // screen stays open.
            Assert.True(host.Run(form => Top(form) is DoorView && Door(form).DoorModel.UnlockTime == TimeSpan.FromSeconds(65536)));

            // 18:12:15 is 65535 seconds, the highest value accepted; the validator is run directly
            // on the model and must report no failing property.
            var failures = host.Run(form =>
            {
                UnlockTimeBox(form).Text = "18:12:15";
                return new DoorValidator(Door(form)).Validate(Door(form).DoorModel).Errors.Select(e => e.PropertyName).ToArray();
            });
            Assert.Empty(failures);
        }

        [Fact]
        public void Rule2_ASaltoDoorsScheduleListsStartWithNoneAndNoTimeZoneClearsItsReference()
        {
            OpenDoor("Tower office");
            var chosen = host.Run(form => Wait(async () =>
            {
                var model = new SaltoControlViewModel(Door(form));
                await model.SetAsync(CancellationToken.None);
                var salto = Door(form).DoorModel.SaltoDBDoor;
                // The unlock schedule read right after this selection is kept in second, before
                // index 0 resets it.
                model.SelectedUnlockScheduleIndex = 2;
                var second = salto.UnlockSchedule;
                model.SelectedUnlockScheduleIndex = 0;
                // Index -1 selects no time zone, which leaves ExtWorldTimeZoneID null; the ??
                // below prints that as "none".
                model.SelectedTimezoneIndex = -1;
                model.SelectedCalendarIndex = 0;
                return second + "|" + salto.UnlockSchedule + "|" + (salto.ExtWorldTimeZoneID ?? "none") + "|" + salto.CalendarID;
            }));

            // Index 2 is the second schedule by name (Night, Office hours): Office hours, 90.
            Assert.Equal("90|0|none|0", chosen);
        }

        [Fact]
        public void Rule2b_ASaltoDoorsAutomaticChangesTableIsStoredByItsId()
        {
            OpenDoor("Tower office");
            var stored = host.Run(form => Wait(async () =>
            {
                var model = new SaltoControlViewModel(Door(form));
                await model.SetAsync(CancellationToken.None);
                // A second table whose id is not its place in the list.
                model.AutomaticChangesList.Add(new Renvenor.Entrapass.SmartService.Client.Business.Models.Doors.AutomaticChangeItemModel { ID = 4, Name = "Weekends" });
                // The added table sits at index 1 but has ID 4; the door must store "4", its ID,
                // not its place in the list.
                model.SelectedAutomaticChangesListIndex = 1;
                return Door(form).DoorModel.SaltoDBDoor.AutomaticChangesTableID;
            }));
            Assert.Equal("4", stored);
        }

        [Fact]
        public void Rule3_ADoorsTripleSwipeRelayDelayIsKeptWhenItsMultiSwipeSettingsAreRead()
        {
            OpenDoor("Tower entrance");
            var delay = host.Run(form => Wait(async () =>
            {
                var door = Door(form).DoorModel;
                door.EnableMultiSwipe = true;
                door.TripleSwipeAction = Renvenor.Entrapass.SmartService.Client.Business.Models.TripleSwipeAction.TriggerRelay;
                door.TripleSwipeActionTempoDelay = TimeSpan.FromSeconds(30);
                // The multi-swipe settings are set on the model before SetAsync runs, so a
                // SetAsync that overwrote the delay would return something other than 30 s.
                await new DoorMultiSwipeViewModel(Door(form)).SetAsync(CancellationToken.None);
                return door.TripleSwipeActionTempoDelay;
            }));
            Assert.Equal(TimeSpan.FromSeconds(30), delay);
        }

        /// <summary>The information panel of the door screen last opened (in the program's domain).</summary>
        private static DoorInformationControl closedPanel;

        /// <summary>
        /// Reads the private PropertyChanged delegate of the Salto PPD notifier by reflection and
        /// looks for a handler whose Target is the panel; null, meaning no subscribers, becomes
        /// false through == true.
        /// </summary>
        private static bool FollowsTheSaltoEncoder(DoorInformationControl panel)
            => (typeof(ApplicationContext.SlatoPPDNotify).GetField("PropertyChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(ApplicationContext.Current.SaltoPPD) as Delegate)?.GetInvocationList().Any(handler => handler.Target == panel) == true;

        [Fact]
        public void Rule4_AClosedDoorsInformationPanelNoLongerFollowsTheSaltoEncoder()
        {
            OpenDoor("Tower entrance");
            // The panel is kept in closedPanel as it is found, and the wait holds once it has
            // subscribed to the encoder notifier.
            host.WaitFor(form => FollowsTheSaltoEncoder(closedPanel = WebUiHost.Field<DoorInformationControl>(Top(form), "doorInformationControl")));
            host.Run(Ok);
            host.WaitFor(form => Top(form) is HardwareSetupView);
            // After OK pops the door screen, the panel must have removed its handler.
            Assert.False(host.Run(form => FollowsTheSaltoEncoder(closedPanel)));
        }
    }
}
