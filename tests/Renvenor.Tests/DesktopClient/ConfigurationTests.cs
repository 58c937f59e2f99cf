/*
 * Tests that the desktop client's configuration view models save holidays, schedules, tenant
 * groups and tenants, and then read them back through the SmartService server that
 * ConfigurationFixture seeds. xUnit builds a new instance for each test, so the constructor points
 * the client at the server and logs in as admin before every test. The fixture, and so the
 * server's records, is shared by the whole class. A record saved by one test stays for the tests
 * after it, and each count the tests wait for assumes only the seeded record and the test's own.
 * Window view models are driven directly: fields are set, Save is called and the close result is
 * awaited through Closing, then a list view model is built to read the record back. Until polls
 * the properties those view models fill asynchronously.
 */
extern alias Desktop;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Models;
using Indeed.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Configuration.Holidays;
using Renvenor.Entrapass.ViewModels.Configuration.Schedule;
using Renvenor.Entrapass.ViewModels.Configuration.Tenants;
using Renvenor.Entrapass.ViewModels.Enums;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The SmartService stand-in with the configuration screens' records: the site, the names of
    /// the holidays' descriptions, and the holiday, schedule and tenant stores.
    /// </summary>
    public sealed class ConfigurationFixture : SmartServiceFixture
    {
        /// <summary>
        /// One seeded holiday and one seeded schedule give the counts of 2 that the add tests wait
        /// for. The Lobby group's tenants sit at positions 1 and 3, which leaves 2 as the first
        /// free position. The holiday test expects the holiday window's label to be the PrimaryName
        /// of the description with ID 21.
        /// </summary>
        private const string Seed = @"<Seed>
  <Operators>
    <Operator><ID>1</ID><OperatorID>1</OperatorID><UserName>admin</UserName><Password>admin</Password><OperatorName>Administrator</OperatorName><LanguageCode>en</LanguageCode></Operator>
  </Operators>
  <Resource Path=""ObjectDescriptions"">
    <ObjectDescription><ID>21</ID><PrimaryName>Holiday name</PrimaryName><SecondaryName>Second name</SecondaryName></ObjectDescription>
    <ObjectDescription><ID>52</ID><PrimaryName>Schedule name</PrimaryName><SecondaryName>Second name</SecondaryName></ObjectDescription>
    <ObjectDescription><ID>55</ID><PrimaryName>Group name</PrimaryName><SecondaryName>Second name</SecondaryName></ObjectDescription>
  </Resource>
  <Resource Path=""Sites"" List=""Light"" Component=""53 Site"">
    <Site><ID>1</ID><Description>Main site</Description></Site>
  </Resource>
  <Resource Path=""Schedules"" List=""Light"" OwnedBy=""SiteID"" Component=""52 Schedule"">
    <Schedule><ID>1</ID><Description1>Always</Description1><SiteID>1</SiteID><Extended>false</Extended></Schedule>
  </Resource>
  <Resource Path=""Holidays"" List=""Light"">
    <Holiday><ID>1</ID><Description1>New Year</Description1><HolidayDate>2027-01-01T00:00:00</HolidayDate><HolidayType>1</HolidayType><EveryYear>true</EveryYear></Holiday>
  </Resource>
  <Resource Path=""TenantGroups"" Component=""55 TenantGroup"">
    <TenantGroup><ID>1</ID><PrimaryName>Lobby</PrimaryName><TenantCodeLength>3</TenantCodeLength><TenantPinLength>4</TenantPinLength><TenantDefaultSchedule>1</TenantDefaultSchedule></TenantGroup>
  </Resource>
  <Resource Path=""Tenants"" Component=""41 Tenant"" Owner=""TenantGroupID"">
    <Tenant><ID>1</ID><TenantGroupID>1</TenantGroupID><TenantID>101</TenantID><TenantName>Ames</TenantName><TenantPosition>1</TenantPosition></Tenant>
    <Tenant><ID>2</ID><TenantGroupID>1</TenantGroupID><TenantID>103</TenantID><TenantName>Baker</TenantName><TenantPosition>3</TenantPosition></Tenant>
  </Resource>
  <Resource Path=""KTESWiegands"" List=""KTESWiegandList"" />
</Seed>";

        /// <summary>
        /// The base constructor writes this seed to a file and starts the server on it, in place of
        /// the base suite's own seed.
        /// </summary>
        public ConfigurationFixture()
            : base(Seed)
        {
        }
    }

    /// <summary>
    /// The configuration screens' view models (holidays, schedules, tenants…) started as App does,
    /// with the operator logged in by the login command, against the SmartService stand-in.
    /// The windows they open go through the WPF window service, which Mono cannot load: the tests
    /// act on the window view models the commands build.
    /// </summary>
    public class ConfigurationTests : IClassFixture<ConfigurationFixture>
    {
        public ConfigurationTests(ConfigurationFixture fixture)
        {
            // Runs before every test, because each test gets a fresh instance: it sets the
            // client's endpoint to this class's server and initializes the client's modules.
            SmartServiceFixture.StartClient(fixture.Server);
            // Wait blocks for the login and rethrows a failure or the 30 s timeout, so the test
            // fails in its constructor before its body runs.
            new LoginCommand(RenvenorContext.Instance, "admin", "admin").Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();
        }

        /// <summary>
        /// Checks the condition first and then waits 50 ms before each new check. The assertion
        /// fails once 30000 ms of delays have been counted, which is 600 delays. The time spent
        /// evaluating the condition is not counted.
        /// </summary>
        private static async Task Until(Func<bool> condition)
        {
            for (var waited = 0; !condition(); waited += 50)
            {
                Assert.True(waited < 30000, "timed out");
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// ToTask subscribes at once, so calling this before Save catches a close that Save raises
        /// synchronously. The task fails with a TimeoutException if no close comes within 30 s.
        /// </summary>
        private static Task<WindowResultArgs> Closing(Entrapass.ViewModels.ChildWindowViewModelBase window)
        {
            return window.OnClose.FirstAsync().Timeout(TimeSpan.FromSeconds(30)).ToTask();
        }

        [Fact]
        public async Task HolidayIsAddedAndListed()
        {
            var window = new HolidayActionsWindowViewModel(new HolidayInfo(new HolidayDTO()), ChildWindowMode.Add);
            // Load fetches the description names asynchronously, which is why the next line polls
            // for DescriptionPrimaryName.
            window.Load();
            await Until(() => window.DescriptionPrimaryName != null);
            Assert.Equal("Holiday name", window.DescriptionPrimaryName);
            window.Holiday.Description1 = "Canada Day";
            window.Holiday.HolidayDate = new DateTime(2027, 7, 1);
            window.Holiday.HolidayType = 2;
            // The close task is created before Save so that its result is not missed.
            var closed = Closing(window);

            window.Save();

            // The close result's Value is later compared with the saved holiday's Id.
            var result = await closed;
            Assert.Equal(WindowResult.OK, result.WindowResult);
            var holidays = new HolidaysViewModel();
            // Waits until the list holds the seeded holiday and the new one.
            await Until(() => holidays.DisplayedHolidayRows != null && holidays.DisplayedHolidayRows.Count() == 2);
            Assert.Equal(new[] { "Canada Day", "New Year" }, holidays.DisplayedHolidayRows.Select(h => h.HolidayDataRow.Description));
            // The assertions that follow expect the first row of HolidayRows to be the new
            // holiday. Selecting a row loads its full Holiday asynchronously.
            holidays.SelectedHolidayRow = holidays.HolidayRows.First();
            await Until(() => holidays.SelectedHolidayRow.Holiday != null);
            Assert.Equal(new DateTime(2027, 7, 1), holidays.SelectedHolidayRow.Holiday.HolidayDate);
            Assert.Equal(result.Value, holidays.SelectedHolidayRow.Holiday.Id);
        }

        [Fact]
        public void HolidayWithoutDateIsRefused()
        {
            var window = new HolidayActionsWindowViewModel(new HolidayInfo(new HolidayDTO { Description1 = "Someday" }), ChildWindowMode.Add);
            var closed = false;
            // A flag is used here instead of Closing, because this test expects no close and
            // awaits nothing.
            window.OnClose.Subscribe(_ => closed = true);

            // Save refuses the holiday synchronously, since the assertions right after it read
            // ErrorMessage without waiting.
            window.Save();

            Assert.Equal("The holiday needs a date.", window.ErrorMessage);
            Assert.False(closed);
            // IsBusy being false shows that the refusal does not leave the window stuck busy.
            Assert.False(window.IsBusy);
        }

        [Fact]
        public async Task ScheduleIsAddedWithItsIntervals()
        {
            var schedules = new SchedulesViewModel();
            await Until(() => schedules.Schedules != null);
            // The selected site defaults to the only seeded site.
            Assert.Equal("Main site", schedules.SelectedGatewaySiteInfo.Description);
            // The new schedule belongs to the selected site and is not extended, and it starts
            // with one interval whose ID is 1.
            var window = new ScheduleWindowViewModel(new ScheduleInfo(new ScheduleDTO(schedules.SelectedGatewaySiteInfo.Id, false))
            {
                Description1 = "Office hours",
                IntervalsInfos = new[] { new ScheduleIntervalInfo(1) }
            });
            window.ScheduleIntervals[0].SetCurrentIntervalDaysWeekdays.Execute(null);
            // Adds a second interval, which the next line sets to all days.
            window.AddIntervalCommand.Execute(null);
            window.ScheduleIntervals[1].SetCurrentIntervalDaysAll.Execute(null);
            window.ScheduleIntervals[1].ScheduleIntervalInfo.StartTime = "18:00";
            var closed = Closing(window);

            window.Save();

            Assert.Equal(WindowResult.OK, (await closed).WindowResult);
            // Reloads the list so that it includes the saved schedule along with the seeded one.
            schedules.LoadSchedules();
            await Until(() => schedules.Schedules.Count() == 2);
            schedules.SelectedSchedule = schedules.Schedules.Single(s => s.Description == "Office hours");
            await Until(() => schedules.SelectedSchedule.Schedule != null);
            var intervals = schedules.SelectedSchedule.Schedule.IntervalsInfos.ToList();
            Assert.Equal(new[] { 1, 2 }, intervals.Select(i => i.IntervalID));
            // The interval's day flags come back as the strings "True" and "False". Saturday is
            // set only in the all-days interval.
            Assert.Equal(new[] { "True", "True" }, intervals.Select(i => i.Monday));
            Assert.Equal(new[] { "False", "True" }, intervals.Select(i => i.Saturday));
            Assert.Equal("18:00", intervals[1].StartTime);
        }

        /// <summary>
        /// A schedule that is not extended holds 4 intervals at most; removing one renumbers those
        /// after it.
        /// </summary>
        [Fact]
        public void ScheduleIntervalsStopAtTheLimitAndAreRenumbered()
        {
            // The schedule starts with one interval whose ID is 1.
            var window = new ScheduleWindowViewModel(new ScheduleInfo(new ScheduleDTO("1", false)) { IntervalsInfos = new[] { new ScheduleIntervalInfo(1) } });
            // Four adds are attempted. Three succeed and reach the limit of 4, and the fourth is
            // refused, so the count stays at 4.
            for (var i = 0; i < 4; i++)
            {
                window.AddIntervalCommand.Execute(null);
            }

            Assert.Equal(4, window.ScheduleIntervals.Count);
            Assert.True(window.ShowIntervalLimitError);

            // Removing the interval with ID 2 leaves the IDs 1, 3 and 4, which are renumbered to
            // 1, 2 and 3. With 3 intervals the list is below the limit again, so the error flag
            // clears.
            window.SelectedInterval = window.ScheduleIntervals[1];
            window.RemoveIntervalCommand.Execute(null);

            Assert.Equal(new[] { 1, 2, 3 }, window.ScheduleIntervals.Select(i => i.ScheduleIntervalInfo.IntervalID));
            Assert.False(window.ShowIntervalLimitError);
        }

        [Fact]
        public async Task TenantGroupAndTenantAreAdded()
        {
            // The id "0" is passed with Add mode.
            var groupWindow = new TenantGroupWindowViewModel("0", ChildWindowMode.Add);
            groupWindow.TenantGroup.PrimaryName = "Tower A";
            groupWindow.TenantGroup.TenantCodeLength = 4;
            groupWindow.TenantGroup.TenantDefaultSchedule = 1;
            var groupClosed = Closing(groupWindow);

            groupWindow.Save();

            // The group window's close value, cast to string, is the new group's id.
            var groupId = (string)(await groupClosed).Value;
            var tenants = new TenantsViewModel();
            // Waits for the groups and the default selection's tenants to be loaded.
            await Until(() => tenants.TenantGroups != null && tenants.Tenants != null);
            Assert.Equal(new[] { "Lobby", "Tower A" }, tenants.TenantGroups.Select(g => g.Description));
            tenants.SelectedTenantGroup = tenants.TenantGroups.Single(g => g.Id == groupId);
            // Until the reload finishes, Tenants still holds Lobby's two tenants, so waiting for
            // an empty list shows the new group's tenants have loaded.
            await Until(() => tenants.Tenants != null && !tenants.Tenants.Any());
            var group = tenants.SelectedTenantGroup;
            // The tenant window takes the group's default schedule, code length and PIN length,
            // plus the first free position. In an empty group that position is 1, as asserted
            // below.
            var tenantWindow = new TenantWindowViewModel(tenants.Schedules, "0", ChildWindowMode.Add, group.Id, group.TenantDefaultSchedule, group.TenantCodeLength, group.TenantPinLength, tenants.GetValidTenantPosition());
            tenantWindow.Tenant.TenantName = "Carter";
            tenantWindow.Tenant.Nip = "2001";
            var tenantClosed = Closing(tenantWindow);

            tenantWindow.Save();

            Assert.Equal(WindowResult.OK, (await tenantClosed).WindowResult);
            // Clearing Tenants makes the next wait hold until the reload sets it again, rather
            // than passing at once on the old list.
            tenants.Tenants = null;
            tenants.LoadTenants();
            await Until(() => tenants.Tenants != null);
            // Assert.Single fails unless the group holds exactly one tenant, and returns that
            // tenant.
            var tenant = Assert.Single(tenants.Tenants);
            Assert.Equal("Carter", tenant.Name);
            Assert.Equal("2001", tenant.Nip);
            Assert.Equal(1, tenant.TenantPosition);
            Assert.Equal(groupId, tenant.TenantGroupId);
        }

        [Fact]
        public async Task NewTenantTakesTheFirstFreePosition()
        {
            var tenants = new TenantsViewModel();
            await Until(() => tenants.Tenants != null);

            // The first group, Lobby, is selected by default.
            Assert.Equal("Lobby", tenants.SelectedTenantGroup.Description);
            Assert.Equal(new[] { 1, 3 }, tenants.Tenants.Select(t => t.TenantPosition));
            // Positions 1 and 3 are taken, so the first free position is 2, returned as a string.
            Assert.Equal("2", tenants.GetValidTenantPosition());
        }
    }
}
