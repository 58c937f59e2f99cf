/*
 * Drives the configuration screens of one running Web UI through the shared WebUiHost fixture,
 * logging in as "config" only while no main tab exists. Each test passes lambdas to host.Run,
 * which hands them the MainForm and returns their result, and to host.WaitFor, which polls a
 * condition over the form. The tests reach views, view models and buttons through private fields
 * read by name with WebUiHost.Field, and wait for busy flags to clear. They then read records back
 * through the ApplicationContext services or run validators and compare formatted strings. Tabs
 * opened, records saved and the two static fields persist from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Configuration.AccessLevel;
using Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.Edit;
using Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.TableControl;
using Renvenor.Entrapass.Web.UI.Configuration.DoorGroup;
using Renvenor.Entrapass.Web.UI.Configuration.Holiday;
using Renvenor.Entrapass.Web.UI.Configuration.Operator;
using Renvenor.Entrapass.Web.UI.Configuration.Operator.Control;
using Renvenor.Entrapass.Web.UI.Configuration.Schedule.Edit;
using Renvenor.Entrapass.Web.UI.Configuration.Tenant;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Controls.ScheduleControl;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Operation.Schedule;
using Renvenor.Entrapass.Web.UI.Operation.Tenant;
using Xunit;
using static Renvenor.Tests.WebUI.WebUiHost;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The configuration screens from the program's start, on one running program: the
    /// seeded operator "config", whose rights open them, logs in and opens each menu item, then the
    /// access levels, door groups, schedules, holidays, operators and tenants act through the
    /// screens' view models against the stand-in.
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class ConfigurationTests : IClassFixture<WebUiHost>
    {
        /// <summary>
        /// The class fixture, shared by every test in this class, so the program, its login and its
        /// open tabs outlive each test.
        /// </summary>
        private readonly WebUiHost host;

        /// <summary>
        /// xUnit builds a new instance for each test, but the host is the same one each time. The
        /// MainTab check therefore makes only the first test log in, and later tests reuse that
        /// session.
        /// </summary>
        public ConfigurationTests(WebUiHost host)
        {
            this.host = host;
            // A null MainTab is taken to mean no operator has logged in yet.
            if (host.Run(form => form.MainTab == null))
            {
                host.LogIn("config", "config");
            }
        }

        /// <summary>
        /// Runs the async work on the thread pool and blocks until it finishes. Its awaits then
        /// continue on pool threads instead of needing the blocked caller. GetResult rethrows the
        /// work's own exception rather than an AggregateException.
        /// </summary>
        private static T Wait<T>(Func<Task<T>> work) => Task.Run(work).GetAwaiter().GetResult();

        /// <summary>
        /// The data root with Id 1, which the tests also pick in the site combo boxes by matching a
        /// DataRootModel tag Id of 1.
        /// </summary>
        private static DataRootModel MainSite() => new DataRootModel { Id = 1, Description = "Main site" };

        /// <summary>
        /// Reads the schedule screen's private "viewModel" field by name, so renaming that field in
        /// the view breaks this helper and every test using it.
        /// </summary>
        private static ScheduleMainViewModel Schedules(MainForm form) => WebUiHost.Field<ScheduleMainViewModel>(Screen<ScheduleMainView>(form), "viewModel");

        private static AccessLevelViewModel AccessLevels(MainForm form) => WebUiHost.Field<AccessLevelViewModel>(Screen<AccessLevelView>(form), "viewModel");

        /// <summary>
        /// The access level screen's site combo lives in its left control; each item's Tag holds
        /// the DataRootModel used to find the site by Id.
        /// </summary>
        private static NComboBox SiteChoice(MainForm form) => WebUiHost.Field<NComboBox>(WebUiHost.Field<AccessLevelLeftControl>(Screen<AccessLevelView>(form), "leftControl"), "dataRootsComboBox");

        /// <summary>
        /// The editor's door table control, whose GetAccessLevels rows carry DoorId and ScheduleId.
        /// </summary>
        private static AccessLevelTableControl EditorTable(MainForm form) => WebUiHost.Field<AccessLevelTableControl>(Screen<AccessLevelEditView>(form), "tableControl");

        /// <summary>
        /// Clicks a button on the access level editor when it is open, otherwise on the list
        /// screen. "ok" means the OK button of the view's COkCancel field, and any other text is
        /// taken as a button field name such as "addButton".
        /// </summary>
        private static bool ClickOn(MainForm form, string button)
        {
            // The cast to object lets ?? pick between two unrelated view types.
            var view = (object)Screen<AccessLevelEditView>(form) ?? Screen<AccessLevelView>(form);
            (button == "ok" ? WebUiHost.Field<COkCancel>(view, "okCancel").OkButton : WebUiHost.Field<NButtonBase>(view, button)).DoClick();
            // Always true, so the call can serve as a host.Run delegate, which expects a result.
            return true;
        }

        /// <summary>The editor's door rows once read (a new level's come from the site's template).</summary>
        private static bool EditorRead(MainForm form)
            => Screen<AccessLevelEditView>(form) is AccessLevelEditView editor && !editor.IsBusy && WebUiHost.Field<AccessLevelTableViewModel>(EditorTable(form), "viewModel").TableModelList?.Count(r => r.AccessLevelItemModel != null) == 2;

        // Set and read by code that runs in the Web UI's domain (statics are per domain).
        private static int newLevelId;

        /// <summary>
        /// The access level editor, driven through its screen, adds a level with one scheduled
        /// door, then edits it. The stored record is then read back through the service.
        /// </summary>
        [Fact]
        public void Job1_ANewAccessLevelGivesADoorAScheduleIsSelectedEditedAndReadBack()
        {
            // Fails at once if the logged-in operator's menu does not show the access level item.
            Assert.True(host.Run(form => form.Context.Menu.ConfigurationAccessLevelMenu.Visible));
            // Returns true only to give host.Run a result; the tab opens as a side effect.
            host.Run(form => { form.MainTab.AddTabPage(form.Context.Menu.ConfigurationAccessLevelMenu); return true; });
            // More than one site item is taken as the sign that the site list has loaded.
            host.WaitFor(form => Screen<AccessLevelView>(form) is AccessLevelView view && !view.IsBusy && SiteChoice(form).Items.Count > 1);
            host.Run(form =>
            {
                // If no item's tag has Id 1, FindIndex gives -1 and the wait below is not
                // satisfied.
                SiteChoice(form).SelectedIndex = SiteChoice(form).Items.Cast<NComboBoxItem>().ToList().FindIndex(i => (i.Tag as DataRootModel)?.Id == 1);
                return true;
            });
            // Add must start from the loaded site, whose current level is "All doors", with the
            // centre pane idle.
            host.WaitFor(form => AccessLevels(form).CurrentAccessLevel?.PrimaryName == "All doors" && !Screen<AccessLevelView>(form).IsCenterBusy);

            // Add: the site's template rows (the front and back doors); the back door gets a schedule (Office
            // hours) as the schedule window's OK gives it.
            host.Run(ClickOn, "addButton");
            // EditorRead needs exactly two rows with an item model, the template's two doors,
            // before rows are changed.
            host.WaitFor(EditorRead);
            host.Run(form =>
            {
                // The level's name is typed into the naming control's primary-language text box,
                // as an operator would type it.
                WebUiHost.Field<NamingControl>(Screen<AccessLevelEditView>(form), "namingControl").PrimaryLanguage.Text = "Night staff";
                // Single throws unless exactly one row has DoorId 2. Schedule 90 is set on the row
                // directly, as the schedule window's OK would set it.
                EditorTable(form).GetAccessLevels().Single(i => i.DoorId == 2).ScheduleId = 90;
                return ClickOn(form, "ok");
            });

            // The list selects the new level and shows its door with its schedule.
            host.WaitFor(form => Screen<AccessLevelEditView>(form) == null && AccessLevels(form).CurrentAccessLevel?.PrimaryName == "Night staff" && !Screen<AccessLevelView>(form).IsCenterBusy);
            // A single expected entry means the front door, with no schedule yet, does not appear
            // among AccessLevelSchedules.
            Assert.Equal(new[] { "Back door: 90" }, host.Run(form =>
            {
                // Stored for the service read after the edit. Only this test sets newLevelId.
                newLevelId = AccessLevels(form).CurrentAccessLevel.Id;
                return AccessLevels(form).AccessLevelSchedules.Select(a => a.Door.Description + ": " + a.Schedule.Id).ToArray();
            }));

            // Edit: the back door keeps its schedule; the front door gets one too.
            host.Run(ClickOn, "editButton");
            // The editor reloads the saved level's rows before they are changed.
            host.WaitFor(EditorRead);
            host.Run(form =>
            {
                var rows = EditorTable(form).GetAccessLevels();
                // Copies door 2's schedule onto door 1, so both rows read 90 without naming the
                // number again.
                rows.Single(i => i.DoorId == 1).ScheduleId = rows.Single(i => i.DoorId == 2).ScheduleId;
                WebUiHost.Field<NamingControl>(Screen<AccessLevelEditView>(form), "namingControl").PrimaryLanguage.Text = "Night shift";
                return ClickOn(form, "ok");
            });
            // The editor tab closing and the list going idle mark the end of the save.
            host.WaitFor(form => Screen<AccessLevelEditView>(form) == null && !Screen<AccessLevelView>(form).IsCenterBusy);

            // Reads the level straight from the access level service by the id kept above, so the
            // check does not depend on what the screen shows.
            var read = host.Run(form => Wait(async () =>
            {
                var stored = await ApplicationContext.Current.AccessLevelService.GetAsync(newLevelId, CancellationToken.None);
                // Each item becomes "door:schedule:floor group". For example, the back door with
                // schedule 90 and no floor group reads "2:90:0".
                return new[] { stored.PrimaryName }.Concat(stored.AccessLevelItems.Select(i => i.DoorId + ":" + i.ScheduleId + ":" + i.FloorGroupId)).ToArray();
            }));
            // Door 2 is listed before door 1, and both keep floor group 0.
            Assert.Equal(new[] { "Night shift", "2:90:0", "1:90:0" }, read);
        }

        /// <summary>
        /// A door group is saved through its view model, then a new access level editor's door
        /// group list is loaded and checked for it, without opening either screen.
        /// </summary>
        [Fact]
        public void Job2_ADoorGroupOfTwoDoorsIsOfferedInTheAccessLevelEditor()
        {
            var offered = host.Run(form => Wait(async () =>
            {
                var doorGroup = new AddDoorGroupViewModel(1) { PrimaryName = "Entrances" };
                // The item values "1" and "2" match the DoorIds of the editor rows used in Job1.
                doorGroup.DoorGroupModel.DoorGroupItems.Add(new DoorGroupItemModel { Item = "1" });
                doorGroup.DoorGroupModel.DoorGroupItems.Add(new DoorGroupItemModel { Item = "2" });
                // Saved before the editor exists, so the list loaded below can include it.
                await doorGroup.SaveDoorGroupAsync(CancellationToken.None);

                // An editor view model built for Main site with no floor groups, not shown on any
                // screen.
                var editor = new AccessLevelEditViewModel(MainSite(), new List<FloorGroupFieldModel>());
                await editor.LoadDoorGroupListAsync(1, false, DoorExtraFieldType.All, CancellationToken.None);
                return editor.DoorGroupList.Select(g => g.Description).ToArray();
            }));
            // Contains rather than Equal, so any other door groups on the list do not affect the
            // result.
            Assert.Contains("Entrances", offered);
        }

        /// <summary>
        /// Texts of the schedule list's items. Each item's content is cast to NLabel, so an item
        /// holding another widget would throw.
        /// </summary>
        private static string[] ListedSchedules(MainForm form)
            => WebUiHost.Field<CListBox>(WebUiHost.Field<ScheduleFilterControl>(Screen<ScheduleMainView>(form), "scheduleFilterControl"), "scheduleListBox")
                .Items.Cast<NListBoxItem>().Select(i => ((NLabel)i.Content).Text).ToArray();

        /// <summary>
        /// Opens the schedules, chooses the site that lists "Office hours", and opens a new schedule's editor.
        /// </summary>
        private void AddScheduleOnMainSite()
        {
            // Each call opens the schedule menu item again; Job3 and Job3b both start here.
            host.Run(form => { form.MainTab.AddTabPage(form.Context.Menu.ConfigurationScheduleMenu); return true; });
            // More than one site in the combo box is taken as the sites having loaded.
            host.WaitFor(form => Screen<ScheduleMainView>(form) is ScheduleMainView view && !view.IsBusy && view.SitesComboBox.Items.Count > 1);
            host.Run(form =>
            {
                var sites = Screen<ScheduleMainView>(form).SitesComboBox;
                // Picks the site whose tag has Id 1, as the access level screen did.
                sites.SelectedIndex = sites.Items.Cast<NComboBoxItem>().ToList().FindIndex(i => (i.Tag as DataRootModel)?.Id == 1);
                return true;
            });
            // "Office hours" being listed shows that the chosen site's schedules have loaded.
            host.WaitFor(form => !Screen<ScheduleMainView>(form).IsLeftBusy && ListedSchedules(form).Contains("Office hours"));
            host.Run(form => { WebUiHost.Field<NButtonBase>(Screen<ScheduleMainView>(form), "addButton").DoClick(); return true; });
            // Callers act on the editor only once it exists and is no longer busy.
            host.WaitFor(form => Screen<ScheduleEditView>(form) is ScheduleEditView editor && !editor.IsBusy);
        }

        /// <summary>
        /// Builds a two-interval schedule through the editor screen and checks each interval's
        /// times and day flags in the stored copy.
        /// </summary>
        [Fact]
        public void Job3_AScheduleWithAnIntervalAndAHolidayTypeIsAddedOnASiteAndReadBack()
        {
            // The site chosen lists its schedules, and Add opens the editor with one interval row.
            AddScheduleOnMainSite();

            // A second interval row is added; both intervals are set.
            host.Run(form =>
            {
                var editor = Screen<ScheduleEditView>(form);
                // Adds the second interval row through the editor's own add button.
                WebUiHost.Field<NButtonBase>(editor, "addButton").DoClick();
                var schedule = WebUiHost.Field<ScheduleEditViewModel>(editor, "viewModel").Schedule;
                WebUiHost.Field<NamingControl>(editor, "namingControl").PrimaryLanguage.Text = "Day shift";
                // Both intervals get 08:00 to 17:00; the day flags below tell them apart.
                foreach (var interval in schedule.Intervals)
                {
                    interval.StartTime = TimeSpan.FromHours(8);
                    interval.EndTime = TimeSpan.FromHours(17);
                }

                // Interval 0 covers Monday and holiday type 2; interval 1 covers Saturday only.
                schedule.Intervals[0].Monday = true;
                schedule.Intervals[0].Holiday2 = true;
                schedule.Intervals[1].Saturday = true;
                WebUiHost.Field<COkCancel>(editor, "okCancel").OkButton.DoClick();
                return true;
            });
            // The save is complete once the editor has closed and the list shows and selects "Day
            // shift" with the centre pane idle.
            host.WaitFor(form => Screen<ScheduleEditView>(form) == null && ListedSchedules(form).Contains("Day shift")
                && Schedules(form).SelectedSchedule?.PrimaryName == "Day shift" && !Screen<ScheduleMainView>(form).IsCenterBusy);

            var read = host.Run(form => Wait(async () =>
            {
                // Fetches the schedule from the service by the list's selected id, not from the
                // editor.
                var stored = await ApplicationContext.Current.ScheduleService.GetAsync(Schedules(form).SelectedSchedule.Id, CancellationToken.None);
                // TimeSpan text gives "08:00:00"; the three flags follow in the order Monday,
                // Saturday, Holiday2.
                return new[] { stored.PrimaryName }.Concat(stored.Intervals.Select(i => i.StartTime + "-" + i.EndTime + " " + i.Monday + " " + i.Saturday + " " + i.Holiday2)).ToArray();
            }));
            // The first row, "True False True", reads Monday on, Saturday off and Holiday2 on.
            Assert.Equal(new[] { "Day shift", "08:00:00-17:00:00 True False True", "08:00:00-17:00:00 False True False" }, read);
        }

        // Set and read by code that runs in the Web UI's domain.
        private static bool otherTabsClosed;

        /// <summary>
        /// Makes a schedule editor dirty, then closes the other tabs from a new holiday tab and
        /// cancels the discard question. The editor's tab and its change must stay.
        /// </summary>
        [Fact]
        public void Job3b_ClosingTheOtherTabsKeepsAScheduleEditorWhoseDiscardIsCancelled()
        {
            // Opens a new schedule's editor on Main site, the same way Job3 does.
            AddScheduleOnMainSite();

            // The new schedule's interval is changed, then another tab is opened and the others are
            // closed; the editor asks to discard its changes and the operator cancels.
            host.Run(form =>
            {
                // The change that makes the editor dirty, so closing it raises the discard
                // question.
                WebUiHost.Field<ScheduleEditViewModel>(Screen<ScheduleEditView>(form), "viewModel").Schedule.Intervals[0].Monday = true;
                // The holiday tab becomes the current one, leaving the schedule editor among the
                // "other" tabs.
                form.MainTab.AddTabPage(form.Context.Menu.ConfigurationHolidayMenu);
                // Queued with BeginInvoke so this Run returns before the modal question blocks.
                // The result lands in the static field because the lambda runs later.
                form.BeginInvoke(new Action(() => otherTabsClosed = form.MainTab.CloseOtherDockedTabPages()));
                return true;
            });
            // A selected window model appearing marks the discard question being shown.
            host.WaitFor(form => form.Context.WindowManager.GetSelectedWindowModel() != null);
            // Cancel keeps the editor and its changes.
            host.Run(form => { form.Context.WindowManager.GetSelectedWindowModel().Footer.OkCancel.CancelButton.DoClick(); return true; });

            // Closing ends with the editor's tab kept beside the current one, its change still there.
            host.WaitFor(form => otherTabsClosed);
            // Two tabs, the holiday tab and the kept editor, mean that all the other tabs were
            // closed.
            Assert.Equal(2, host.Run(form => form.MainTab.GetTabViewModels().Count));
            // The edit survived the attempt to close its tab.
            Assert.True(host.Run(form => Screen<ScheduleEditView>(form).IsDirty));

            // The change is undone, so the editor no longer holds the program open.
            host.Run(form => WebUiHost.Field<ScheduleEditViewModel>(Screen<ScheduleEditView>(form), "viewModel").Schedule.Intervals[0].Monday = false);
            // Expects IsDirty to compare against the loaded values: putting Monday back clears it,
            // rather than the flag staying set after any change.
            Assert.False(host.Run(form => Screen<ScheduleEditView>(form).IsDirty));
        }

        /// <summary>
        /// The view on top of the last tab's navigation stack. The holiday screens push the detail
        /// view onto it, so this view switches from HolidayView to HolidayDetailView and back.
        /// </summary>
        private static IView Top(MainForm form) => form.MainTab.GetTabViewModels().Last().FirstItem.View.Navigation.PeekView();

        /// <summary>
        /// Only valid while Top is the holiday list, whose private "viewModel" field it reads.
        /// </summary>
        private static HolidayViewModel Holidays(MainForm form) => WebUiHost.Field<HolidayViewModel>(Top(form), "viewModel");

        /// <summary>
        /// Adds a holiday with a date and one site's holiday type, reads the list's display of it,
        /// then deletes it through the confirmation window.
        /// </summary>
        [Fact]
        public void Job4_AHolidayIsAddedOnADate()
        {
            host.Run(form => { form.MainTab.AddTabPage(form.Context.Menu.ConfigurationHolidayMenu); return true; });
            host.WaitFor(form => Top(form) is HolidayView view && !view.IsBusy);
            host.Run(form => { WebUiHost.Field<NButtonBase>(Top(form), "addButton").DoClick(); return true; });
            host.WaitFor(form => Top(form) is HolidayDetailView view && !view.IsBusy);
            host.Run(form =>
            {
                var detail = WebUiHost.Field<HolidayDetailViewModel>(Top(form), "viewModel");
                detail.Holiday.PrimaryName = "Labour Day";
                // The date the list must show back as "2027-09-06".
                detail.Date = new DateTime(2027, 9, 6);
                // The first site row, Main site, gets holiday type 2, shown below as "Hol2".
                detail.SitesHolidayItems.First().Holiday2Checked = true;
                WebUiHost.Field<Renvenor.Entrapass.Web.UI.Controls.COkCancel>(Top(form), "okCancel").OkButton.DoClick();
                return true;
            });

            // The editor closes with OK and the holiday's id: the list reloads and shows it selected.
            host.WaitFor(form => Top(form) is HolidayView view && !view.IsBusy && Holidays(form).HolidayTitle == "Labour Day");
            // HolidayDate is nullable; the ?. gives null instead of throwing when no date is set.
            var read = host.Run(form => new[] { Holidays(form).HolidayTitle, Holidays(form).HolidayModel.HolidayDate?.ToString("yyyy-MM-dd") }
                .Concat(Holidays(form).HolidayAssignmentRows.Select(r => r.Key + " " + r.Value)).ToArray());
            // The assignment row's key is the site name and its value the holiday type label.
            Assert.Equal(new[] { "Labour Day", "2027-09-06", "Main site Hol2" }, read);

            // Deleted once its (modal) confirmation is answered OK: the list no longer holds it.
            host.Run(form => { var delete = WebUiHost.Field<NButtonBase>(Top(form), "deleteButton"); form.BeginInvoke(new Action(() => delete.DoClick())); return true; });
            // The delete confirmation appearing as the selected window.
            host.WaitFor(form => form.Context.WindowManager.GetSelectedWindowModel() != null);
            // OK on the confirmation lets the delete go ahead.
            host.Run(form => { form.Context.WindowManager.GetSelectedWindowModel().Footer.OkCancel.OkButton.DoClick(); return true; });
            // Any() keeps an empty list during the reload from passing the All() check.
            host.WaitFor(form => Holidays(form).Holidays.Any() && Holidays(form).Holidays.All(h => h.Holiday.Description != "Labour Day"));
        }

        /// <summary>
        /// Validates a new holiday detail with a date but no name, expecting only the name's
        /// mandatory error.
        /// </summary>
        [Fact]
        public void Job4b_AHolidayWithNoNameIsRefusedWithTheMandatoryFieldMessage()
        {
            var messages = host.Run(form => Wait(async () =>
            {
                var detail = new HolidayDetailViewModel();
                // Initialized with a null id, as for a new holiday, so PrimaryName stays unset.
                await detail.Initialize(null, false, CancellationToken.None);
                detail.Date = new DateTime(2027, 12, 25);
                // Errors are formatted "property: message" to check both the field and the message
                // key.
                return new HolidayDetailValidator().Validate(detail).Errors.Select(e => e.PropertyName + ": " + e.ErrorMessage).ToArray();
            }));
            // One error only, so a set date with an empty name fails on the name alone.
            Assert.Equal(new[] { "Holiday.PrimaryName: MandatoryField" }, messages);
        }

        /// <summary>
        /// Saves a new operator through the detail view model. It then checks the operator list and
        /// logs in over HTTP with the new credentials.
        /// </summary>
        [Fact]
        public void Job5_AnOperatorWithASecurityLevelAndAWelcomeEmailCanLogIn()
        {
            // The Operator screen lists the operators, the one logged in among them.
            host.Run(form => { form.MainTab.AddTabPage(form.Context.Menu.ConfigurationOperatorMenu); return true; });
            // Searches every tab for an operator screen, and == true treats a list that is not yet
            // loaded as not ready.
            host.WaitFor(form => form.MainTab.GetTabViewModels().Select(t => t.FirstItem.View?.Navigation.PeekView()).OfType<OperatorMainView>()
                .Any(view => WebUiHost.Field<OperatorViewModel>(view, "viewModel").OperatorList?.Any(o => o.Model.Description == "Configuration") == true));

            var saved = host.Run(form => Wait(async () =>
            {
                var detail = new OperatorDetailViewModel { RightsNeededToSave = Entrapass.SmartService.Client.Business.Models.AccessExtendedRights.Add };
                // A null id initializes the detail for a new operator, filling SecurityLevels for
                // the lookup below.
                await detail.Initialize(null, CancellationToken.None);
                detail.OperatorInfo.OperatorName = "Night guard";
                detail.OperatorInfo.OperatorLoginName = "night";
                detail.OperatorInfo.OperatorPassword = "night";
                detail.OperatorInfo.Email = "night@example.com";
                // Single throws unless exactly one security level is named "Front desk".
                detail.OperatorInfo.FkOperatorConfig = detail.SecurityLevels.Single(l => l.Description == "Front desk").Id;
                // The welcome view model writes through to the detail; checking the web email
                // makes the email mandatory and sets WebWelcomeEmail.
                new OperatorWelcomeMessageViewModel(detail).WelcomeEmailEntraPassWeb = true;
                await detail.SaveAsync(CancellationToken.None);

                var list = new OperatorViewModel();
                // No-op callbacks; only the loaded OperatorList is read.
                await list.LoadDataAsync(items => { }, item => { }, CancellationToken.None);
                var row = list.OperatorList.Single(o => o.Model.OperatorLoginName == "night").Model;
                // Values read from the detail after saving, plus the list row's name and security
                // level, all as strings.
                return new[] { detail.SaveEnabled.ToString(), detail.IsEmailMandatory.ToString(), detail.OperatorInfo.WebWelcomeEmail.ToString(), row.Description, row.SecurityLevelName };
            }));
            // "EntraPassWeb" is the WebWelcomeEmail value left by the checked web welcome email.
            Assert.Equal(new[] { "True", "True", "EntraPassWeb", "Night guard", "Front desk" }, saved);

            using (var client = new WebClient())
            {
                // Logs in against the host's server with the new login and password; the XML
                // answer reports the name and the menu rights.
                var answer = client.DownloadString(host.Server.BaseAddress + "SmartService/Login?username=night&password=night");
                Assert.Contains("<UserName>night</UserName>", answer);
                // The tenant list menu is enabled in the answer for an operator with the Front
                // desk level.
                Assert.Contains("<ConfigurationTenantListMenu>Enable</ConfigurationTenantListMenu>", answer);
            }
        }

        /// <summary>
        /// The tiles of the operator screen's grid view that are OperatorGridViewItems.
        /// </summary>
        private static OperatorGridViewItem[] OperatorTiles(MainForm form)
            => WebUiHost.Field<OperatorListControl>(Screen<OperatorMainView>(form), "tableList").OperatorGridView.Items.OfType<OperatorGridViewItem>().ToArray();

        /// <summary>
        /// Clicks one operator tile, right-clicks another and picks Edit from its menu. The detail
        /// that opens must be for the right-clicked operator.
        /// </summary>
        [Fact]
        public void Job5b_EditFromATilesRightClickMenuOpensThatTilesOperator()
        {
            host.Run(form => { form.MainTab.AddTabPage(form.Context.Menu.ConfigurationOperatorMenu); return true; });
            // At least two tiles are needed, one to click and one to right-click.
            host.WaitFor(form => Screen<OperatorMainView>(form) is OperatorMainView view && !view.IsBusy && OperatorTiles(form).Length > 1);

            // The first tile is clicked, then the second right-clicked and its menu's Edit chosen.
            var rightClicked = host.Run(form =>
            {
                var tiles = OperatorTiles(form);
                // The private mouse-up handler is found by reflection and invoked directly,
                // standing for real mouse input.
                var mouseUp = typeof(GridViewItem).GetMethod("MainPanel_MouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
                // Left-clicking the first tile first means the right-clicked tile is not the one
                // already selected.
                mouseUp.Invoke(tiles[0], new object[] { new NMouseButtonEventArgs { Button = ENMouseButtons.Left, Clicks = 1 } });
                // The right click on the second tile prepares its context menu for the Edit
                // choice.
                mouseUp.Invoke(tiles[1], new object[] { new NMouseButtonEventArgs { Button = ENMouseButtons.Right } });
                var menu = WebUiHost.Field<ContextMenuControl>(tiles[1], "contextMenu");
                // Edit is found by its resource text, so it matches whatever language SR supplies.
                var edit = menu.MenuItems.OfType<ContextMenuItemModel>().Single(i => i.Text == Renvenor.Entrapass.Web.UI.Resources.SR.Edit);
                ((EventHandler<ContextMenuEventArgs>)typeof(ContextMenuControl).GetField("Click", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu))(menu, new ContextMenuEventArgs(edit));
                // The right-clicked tile's operator id, which the opened detail must carry.
                return tiles[1].OperatorListItemViewModel.Model.Id;
            });

            // Waits until an operator detail view is open on screen.
            host.WaitFor(form => Screen<OperatorDetailView>(form) != null);
            // operatorId is a nullable field, so the expected id is cast to int? to compare.
            Assert.Equal((int?)rightClicked, host.Run(form => WebUiHost.Field<int?>(Screen<OperatorDetailView>(form), "operatorId")));
        }

        /// <summary>
        /// Saves a tenant group and a tenant linked to card holder 2, then lists the group's
        /// tenants and reads the stored tenant's card link.
        /// </summary>
        [Fact]
        public void Job6_ATenantAndATenantGroupAreAddedAndACardHolderIsLinked()
        {
            // Only checks that the menu item's view is a TenantView; the work below uses view
            // models alone.
            Assert.True(host.Run(form => form.Context.Menu.ConfigurationTenantListMenu.View() is TenantView));

            var read = host.Run(form => Wait(async () =>
            {
                var group = new TenantListDetailViewModel();
                // A null id initializes the group view model for a new group.
                await group.InitializeAsync(null, CancellationToken.None);
                group.PrimaryName = "Tower";
                // The group's id is read below from TenantGroupModel, after this save.
                await group.SaveAsync(true, CancellationToken.None);

                var detail = new TenantDetailViewModel();
                // The new tenant is placed in the group just saved, passed by that group's id.
                await detail.InitializeAsync(null, CancellationToken.None, 0, group.TenantGroupModel.Id);
                detail.Tenant.TenantName = "Baker";
                // The link window's choice is set straight on its view model, using card holder 2
                // read from the service.
                detail.InterfaceCardViewModel.CardHolder = await ApplicationContext.Current.CardholderService.GetAsync(2, CancellationToken.None);
                await detail.SaveTenantAsync(CancellationToken.None);

                var tenants = new TenantListControlViewModel();
                await tenants.LoadTenantGroupsAsync(CancellationToken.None);
                // The tenant list is loaded for the group selected here, so it holds the new
                // tenant.
                tenants.SelectTenantGroup(group.TenantGroupModel.Id);
                await tenants.LoadTenantListAsync(CancellationToken.None);
                var stored = await ApplicationContext.Current.TenantService.GetAsync(detail.Tenant.Id, CancellationToken.None);
                // InterfaceCard is read from the stored tenant; "2" matches the linked card
                // holder's id.
                return new[] { tenants.TenantGroupTitle, string.Join(",", tenants.Tenants.Select(t => t.Name)), stored.InterfaceCard.ToString() };
            }));
            Assert.Equal(new[] { "Tower", "Baker", "2" }, read);
        }

        /// <summary>
        /// A tenant stored with the field technician profile, which the editor's profile list
        /// leaves out, must keep that profile in the editor.
        /// </summary>
        [Fact]
        public void Job6b_ATenantWithTheFieldTechnicianProfileKeepsItInTheEditor()
        {
            // The field technician profile is left out of the editor's profile list.
            var profile = host.Run(form => Wait(async () =>
            {
                // Built in group 1 and added through the service, since the editor does not offer
                // this profile.
                var tenant = new Entrapass.SmartService.Client.Business.Models.Tenants.TenantModel
                {
                    TenantGroupId = 1, TenantName = "Field", TenantProfile = Entrapass.SmartService.Client.Business.Models.TenantProfiles.FieldTechnician
                };
                // tenant.Id is read on the next lines after AddAsync, and this test relies on that
                // id being filled.
                await ApplicationContext.Current.TenantService.AddAsync(tenant, CancellationToken.None);
                var detail = new TenantDetailViewModel();
                await detail.InitializeAsync(tenant.Id, CancellationToken.None, 0);
                // The tenant that Save sends.
                return detail.Tenant.TenantProfile?.ToString() ?? "none";
            }));
            // The profile comes back as "FieldTechnician" rather than null ("none").
            Assert.Equal("FieldTechnician", profile);
        }

        /// <summary>
        /// The tenant list asked for group 1 must list its tenants even though no group has been
        /// chosen in it.
        /// </summary>
        [Fact]
        public void Job6c_TheTenantListOfAGroupIsReadBeforeAnyGroupIsChosen()
        {
            // The link window's list, asked for the seeded group Lobby while its chosen group is still 0.
            var names = host.Run(form => Wait(async () =>
            {
                var list = new Entrapass.Web.UI.Tenant.TenantListViewModel();
                // The group is given only through the options' GroupId.
                await list.ListAsync(new Entrapass.SmartService.Client.Business.Models.Tenants.TenantOptions { GroupId = 1 });
                return string.Join(",", list.TenantList.Select(t => t.Name));
            }));
            // "Ames" is a tenant of the seeded Lobby group.
            Assert.Contains("Ames", names);
        }

        /// <summary>
        /// A schedule edit view model built directly has no interval and must be refused for that.
        /// </summary>
        [Fact]
        public void Rule_AScheduleWithNoIntervalIsRefused()
        {
            var messages = host.Run(form =>
            {
                // Built without the editor screen, which adds an interval row on opening, so no
                // interval exists here.
                var edit = new ScheduleEditViewModel(MainSite());
                // Naming the schedule leaves the missing interval as the only error.
                edit.Schedule.PrimaryName = "Empty";
                return new ScheduleValidator().Validate(edit).Errors.Select(e => e.ErrorMessage).ToArray();
            });
            // Exactly one message, so the name is accepted and only the intervals fail.
            Assert.Equal(new[] { "ErrorAtLeastOneInterval" }, messages);
        }

        /// <summary>
        /// Validates a tenant with a code and a PIN but no phone number, expecting the empty phone
        /// error.
        /// </summary>
        [Fact]
        public void Rule_ATenantWithACodeAndNoPhoneNumberIsRefusedWithTheEmptyPhoneMessage()
        {
            // A new tenant's phone number is null until one is typed.
            var messages = host.Run(form => Wait(() =>
            {
                // A group that sets code and PIN lengths of 4, passed to the validator.
                var group = new Entrapass.SmartService.Client.Business.Models.Tenants.TenantGroupModel { TenantCodeLength = 4, TenantPinLength = 4 };
                var tenant = new Entrapass.SmartService.Client.Business.Models.Tenants.TenantModel { TenantGroupId = 0, TenantCode = "5", TenantName = "Baker", Nip = "1234" };
                // Task.FromResult only fits the synchronous validation to Wait's Func<Task<T>>.
                return Task.FromResult(new Entrapass.Web.UI.Tenant.TenantValidator(group).Validate(tenant).Errors.Select(e => e.PropertyName + ": " + e.ErrorMessage).ToArray());
            }));
            // Contains, so other messages this tenant may raise do not affect the check.
            Assert.Contains("FirstPhoneNumber: PhoneNumberEmptyErrorMessage", messages);
        }

        /// <summary>
        /// Blank door group and access level view models must each fail on their name.
        /// </summary>
        [Fact]
        public void Rule_ADoorGroupAndAnAccessLevelNeedAName()
        {
            // Door group errors come first, then access level errors, in the order compared below.
            var messages = host.Run(form => new DoorGroupValidator().Validate(new AddDoorGroupViewModel(1)).Errors
                .Concat(new AccessLevelValidator().Validate(new AccessLevelEditViewModel(MainSite(), new List<FloorGroupFieldModel>())).Errors)
                .Select(e => e.PropertyName + ": " + e.ErrorMessage).ToArray());
            // The property paths differ: the door group's name is its own PrimaryName, the access
            // level's is AccessLevel.PrimaryName.
            Assert.Equal(new[] { "PrimaryName: MandatoryField", "AccessLevel.PrimaryName: MandatoryField" }, messages);
        }

        /// <summary>
        /// The email stays mandatory while either welcome email is checked; clearing both clears it
        /// and sets WebWelcomeEmail to None.
        /// </summary>
        [Fact]
        public void Rule_UncheckingOneWelcomeEmailKeepsTheOther()
        {
            var state = host.Run(form => Wait(async () =>
            {
                var detail = new OperatorDetailViewModel();
                await detail.Initialize(null, CancellationToken.None);
                // Both welcome emails start checked.
                var welcome = new OperatorWelcomeMessageViewModel(detail) { WelcomeEmailEntraPassWeb = true, WelcomeEmailEntraPassGo = true };
                welcome.WelcomeEmailEntraPassWeb = false;
                // Taken with only the Go email still checked, so it must still be mandatory.
                var stillMandatory = detail.IsEmailMandatory;
                welcome.WelcomeEmailEntraPassGo = false;
                return new[] { stillMandatory.ToString(), detail.IsEmailMandatory.ToString(), detail.OperatorInfo.WebWelcomeEmail.ToString() };
            }));
            // The email is still mandatory with the Go email alone, then not mandatory once
            // neither is checked, ending with None.
            Assert.Equal(new[] { "True", "False", "None" }, state);
        }
    }
}
