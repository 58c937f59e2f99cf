/*
 * Runs one logged-in session through its event flow against the fixture's server. The tests are
 * ordered by name, and each relies on the events the earlier ones queued. Events are added to the
 * server's EventsAndStayAlive request and reach the UI on its next read. WaitForReads counts those
 * reads to show that reading goes on, or stops after logout. The expected totals grow from test to
 * test: one seeded event, then two after Job1, four after Job2, and five once Job3's event
 * arrives.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Host.PlatformDependent;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.EventList;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Operation.Event;
using Renvenor.Entrapass.Web.UI.Tabs;
using Xunit;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The session's events from the program's start, on one running program: queued events reach
    /// the watch list and its count, an alarm opens its window and is acknowledged, the Event menu
    /// lists them, and the reads stop at logout.
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class WebUiEventsTests : IClassFixture<WebUiHost>
    {
        /// <summary>
        /// This is the server request the Web UI repeats to fetch new events; both queuing events
        /// and counting reads go through this name.
        /// </summary>
        private const string Reads = "EventsAndStayAlive";
        private readonly WebUiHost host;

        public WebUiEventsTests(WebUiHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Adds the stand-in as the first system and logs in as admin, once per program.
        /// </summary>
        private void LogIn()
        {
            // Skips the login when the main tab already exists, so only the first test of the
            // session logs in.
            if (host.Run(form => form.MainTab != null))
            {
                return;
            }

            host.LogIn("admin", "admin");
        }

        /// <summary>
        /// Builds one queued event. When uuid is null its element is left out entirely, since
        /// XElement drops null content. Every event names the same door and cardholder.
        /// </summary>
        private static XElement Event(string text, string toBeAcknowledged = "0", string uuid = null)
            => new XElement("Event", new XElement("ENUM", 7), new XElement("DT", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new XElement("ETXT", text), new XElement("TBA", toBeAcknowledged), uuid == null ? null : new XElement("UUID", uuid),
                new XElement("P1OBJ", "Door"), new XElement("P1ID", 2), new XElement("P1TXT", "Back door"),
                new XElement("P2OBJ", "Cardholder"), new XElement("P2ID", 1), new XElement("P2TXT", "Jane Doe"));

        /// <summary>
        /// Blocks the test thread, checking every 100 ms, until the server has seen at least count
        /// reads, and fails the test after 30 seconds.
        /// </summary>
        private void WaitForReads(int count)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (host.Server.RequestCount(Reads) < count)
            {
                Assert.True(DateTime.Now < until, "The Web UI made no more reads.");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Returns the first open native window whose content is an alarm view, or null when there
        /// is none.
        /// </summary>
        private static NativeWindowForm AlarmWindow() => Application.OpenForms.OfType<NativeWindowForm>().FirstOrDefault(w => w.WindowModel.Content is AlarmView);

        private static string[] EventTexts(MainForm form) => form.Context.EventsViewModel.Events.Select(e => e.EventText).ToArray();

        [Fact]
        public void Job1_AQueuedEventReachesTheWatchListAndItsCountUntilTheWatchListIsOpened()
        {
            LogIn();
            // The single seeded event must be present before anything is queued.
            host.WaitFor(form => form.Context.EventsViewModel.Events.Count == 1);

            host.Server.Add(Reads, Event("Door forced open"));
            host.WaitFor((form, text) => EventTexts(form).Contains(text), "Door forced open");

            // The seeded event and the queued one each arrived once (a later read repeats neither),
            // counted while the watch list was closed.
            WaitForReads(host.Server.RequestCount(Reads) + 1);
            Thread.Sleep(500);
            Assert.Equal(new[] { "Access granted", "Door forced open" }, host.Run(EventTexts));
            // Both events are counted, because the watch list hasn't been opened yet.
            Assert.Equal(2, host.Run(form => form.Context.EventsViewModel.NewEventCount));

            host.Run(form =>
            {
                // Calls the tab control's private click handler directly, with a null sender.
                typeof(MainTabControl).GetMethod("WatchlistButton_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form.MainTab, new object[] { null, EventArgs.Empty });
                return true;
            });
            // Opening the watch list resets the count and turns counting off.
            Assert.Equal(0, host.Run(form => form.Context.EventsViewModel.NewEventCount));
            Assert.False(host.Run(form => form.Context.EventsViewModel.CountNewEvents));
        }

        [Fact]
        public void Job2_AnEventToBeAcknowledgedOpensTheAlarmWindowWhoseAcknowledgementReachesTheServer()
        {
            LogIn();

            // An alarm already acknowledged (done) opens no window.
            host.Server.Add(Reads, Event("Door closed", "2", "alarm-6"));
            host.Server.Add(Reads, Event("Door held open", "4", "alarm-7"));
            host.WaitFor(form => AlarmWindow() != null);
            // Counting the alarm windows, rather than just finding one, shows that the earlier
            // alarm added no second window.
            Assert.Equal(1, host.Run(form => Application.OpenForms.OfType<NativeWindowForm>().Count(w => w.WindowModel.Content is AlarmView)));
            Assert.Equal("Door held open", host.Run(form => WebUiHost.Field<AlarmViewModel>(AlarmWindow().WindowModel.Content, "alarmViewModel").eventInfoModel.EventText));

            // Its comment is mandatory (TBA 4): the comment box shows and Acknowledge waits for the comment;
            // it has no instructions, so no instructions block shows.
            Assert.Equal("Visible False Collapsed Collapsed", host.Run(form =>
            {
                var alarm = (AlarmView)AlarmWindow().WindowModel.Content;
                // The four values are joined with spaces into one string, so a single Equal checks
                // them all.
                return alarm.commentTextBox.Visibility + " " + alarm.acknowledge.Enabled + " "
                    + WebUiHost.Field<NWidget>(alarm, "instructionHeading").Visibility + " " + WebUiHost.Field<NWidget>(alarm, "instructionText").Visibility;
            }));
            Assert.True(host.Run(form =>
            {
                var alarm = (AlarmView)AlarmWindow().WindowModel.Content;
                alarm.commentTextBox.Text = "Guard sent";
                // Enabled is read after the comment is typed, which shows that the comment unlocks
                // Acknowledge.
                var enabled = alarm.acknowledge.Enabled;
                alarm.acknowledge.DoClick();
                return enabled;
            }));

            host.WaitFor(form => AlarmWindow() == null);
            // Single asserts that exactly one acknowledgement was stored on the server.
            var acknowledgement = host.Server.Stored("ChangeArchivalState").Single();
            Assert.Equal("alarm-7", (string)acknowledgement.Element("archivalID"));
            Assert.Equal("0", (string)acknowledgement.Element("action"));
            Assert.Equal("Guard sent", (string)acknowledgement.Element("comment"));
        }

        [Fact]
        public void Job3_TheEventMenuOpensTheEventViewListingTheEventsNewestFirst()
        {
            LogIn();
            // Four events by now: the seeded one, Job1's event and Job2's two.
            host.WaitFor(form => form.Context.EventsViewModel.Events.Count == 4);

            host.Run(form =>
            {
                // Activating the Event menu item opens its view in the current tab.
                form.Context.Menu.SetActive(form.Context.Menu.OperationEventMenu, true);
                return true;
            });

            // PeekView returns the view on top of the selected item's navigation stack; the ?.
            // keeps the poll false until a view exists.
            host.WaitFor(form => form.Context.MainTab.CurrentTabOrUndockedTab.SelectedItem.View?.Navigation.PeekView() is EventView);
            // Newest first is the reverse of the order in which the events arrived.
            Assert.Equal(new[] { "Door held open", "Door closed", "Door forced open", "Access granted" }, host.Run(form =>
                WebUiHost.Field<TableListView>(form.Context.MainTab.CurrentTabOrUndockedTab.SelectedItem.View.Navigation.PeekView(), "eventTable")
                    .DataSource.Cast<EventListItemViewModel>().Select(e => e.EventInfoModel.EventText).ToArray()));

            // An event arriving while the screen is open goes on top.
            host.Server.Add(Reads, Event("Access denied"));
            host.WaitFor(form => WebUiHost.Field<TableListView>(form.Context.MainTab.CurrentTabOrUndockedTab.SelectedItem.View.Navigation.PeekView(), "eventTable")
                .DataSource.Cast<EventListItemViewModel>().First().EventInfoModel.EventText == "Access denied");
        }

        [Fact]
        public void Job4_AfterLogoutNoMoreReadsAreMade()
        {
            LogIn();
            // At least one more read after login shows that reading is running before the logout.
            WaitForReads(host.Server.RequestCount(Reads) + 1);

            host.Run(form =>
            {
                WebUiHost.Field<NButton>(WebUiHost.Field<OperatorDockPanelControl>(form.MainTopPanel, "operatorDockPanel"), "logoutButton").DoClick();
                return true;
            });
            host.WaitFor(form => form.MainTab == null);
            // Gives a read already in progress time to land before the baseline count is taken.
            Thread.Sleep(500);

            // Longer than the delay between two reads (the server's default, 5 s).
            var reads = host.Server.RequestCount(Reads);
            Thread.Sleep(6000);
            // An unchanged count after the wait means no read was made after logout.
            Assert.Equal(reads, host.Server.RequestCount(Reads));
        }
    }
}
