extern alias Desktop;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Queries.Doors;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Doors;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.FloorGroup;
using Renvenor.Entrapass.ViewModels.Operation.Maps;
using Renvenor.Entrapass.ViewModels.Operation.Maps.Configuration;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The SmartService stand-in with the records of the doors' windows and of the map editing: a
    /// door and an elevator cab with their states, the floor groups of every site (site 0), a site
    /// with its schedules, and a map.
    /// </summary>
    public sealed class DoorWindowsAndMapEditingFixture : SmartServiceFixture
    {
        private const string Seed = @"<Seed>
  <Operators>
    <Operator><ID>1</ID><OperatorID>1</OperatorID><UserName>admin</UserName><Password>admin</Password><OperatorName>Administrator</OperatorName><LanguageCode>en</LanguageCode></Operator>
  </Operators>
  <Resource Path=""Doors"" List=""Light"" Component=""12 Door"">
    <Door><ID>91</ID><Description>Tower entrance</Description><FKUnlockSchedule>0</FKUnlockSchedule></Door>
    <Door><ID>92</ID><Description>Tower lift</Description></Door>
  </Resource>
  <Resource Path=""ComponentsStates"" List=""Rows"">
    <State><ID>91</ID><UNIQUEID>91</UNIQUEID><OPENSTATE>CLOSE</OPENSTATE><LOCKSTATE>LOCK</LOCKSTATE></State>
    <State><ID>92</ID><UNIQUEID>92</UNIQUEID><OPENSTATE>CLOSE</OPENSTATE><LOCKSTATE>LOCK</LOCKSTATE></State>
  </Resource>
  <Resource Path=""Sites/0/FloorGroups"" List=""Light"">
    <FloorGroup><ID>95</ID><Description>Lower floors</Description></FloorGroup>
    <FloorGroup><ID>96</ID><Description>Upper floors</Description></FloorGroup>
  </Resource>
  <Resource Path=""UnlockElevator"" Action=""true"" />
  <Resource Path=""ModifyDoorUnlockSchedule"" Sets=""Doors"" Field=""FKUnlockSchedule"" ValueParameter=""FkUnlockSchedule"" />
  <Resource Path=""Sites"" List=""Light"" Component=""53 Site"">
    <Site><ID>1</ID><Description>Main site</Description></Site>
  </Resource>
  <Resource Path=""Schedules"" List=""Light"" OwnedBy=""SiteID"" Component=""52 Schedule"">
    <Schedule><ID>1</ID><Description1>Always</Description1><SiteID>1</SiteID></Schedule>
    <Schedule><ID>2</ID><Description1>Office hours</Description1><SiteID>1</SiteID></Schedule>
  </Resource>
  <Resource Path=""Graphics"" Component=""18 Map GRAPHIC"" Columns=""DESCRIPTION=PrimaryName"" IdElement=""ID GraphicID"">
    <Graphic><ID>1</ID><GraphicID>1</GraphicID><PrimaryName>Lobby</PrimaryName><GraphicObjects /></Graphic>
  </Resource>
</Seed>";

        public DoorWindowsAndMapEditingFixture()
            : base(Seed)
        {
        }
    }

    /// <summary>
    /// The doors' floor group and schedule system windows and the map editing windows, with the
    /// operator logged in by the login command, against the SmartService stand-in. The commands
    /// open their windows through the WPF window service, which Mono cannot load: the tests build
    /// the windows' view models as the commands do, and hand what they close with to the screens.
    /// </summary>
    public class DoorWindowsAndMapEditingTests : IClassFixture<DoorWindowsAndMapEditingFixture>
    {
        private readonly DoorWindowsAndMapEditingFixture fixture;

        public DoorWindowsAndMapEditingTests(DoorWindowsAndMapEditingFixture fixture)
        {
            this.fixture = fixture;
            SmartServiceFixture.StartClient(fixture.Server);
            new LoginCommand(RenvenorContext.Instance, "admin", "admin").Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();
        }

        private static async Task Until(Func<bool> condition)
        {
            for (var waited = 0; !condition(); waited += 50)
            {
                Assert.True(waited < 30000, "timed out");
                await Task.Delay(50);
            }
        }

        private static Task<WindowResultArgs> Closing(Entrapass.ViewModels.ChildWindowViewModelBase window)
        {
            return window.OnClose.FirstAsync().Timeout(TimeSpan.FromSeconds(30)).ToTask();
        }

        /// <summary>
        /// The doors page offers the server's floor groups (SelectFloorGroupForDoorsCommand opens the
        /// selector on them); the one chosen unlocks the selected elevator.
        /// </summary>
        [Fact]
        public async Task DoorsFloorGroupChosenInTheSelectorReachesTheServer()
        {
            var doors = new DoorsViewModel();
            await doors.LoadDoors().Timeout(TimeSpan.FromSeconds(30));
            await Until(() => doors.FloorGroupInfos.Any());
            doors.SelectedDoors = doors.Doors.Where(d => d.DoorInfo.Description == "Tower lift").ToList();
            var selector = new FloorGroupSelectorViewModel(doors.FloorGroupInfos);
            Assert.Equal(new[] { "Lower floors", "Upper floors" }, selector.FloorGroups.Select(f => f.Description));
            selector.SelectedFloorGroup = selector.FloorGroups.Single(f => f.Description == "Upper floors");
            var closed = Closing(selector);

            selector.ConfirmAndCloseCommand.Execute(selector.SelectedFloorGroup);
            await doors.UnlockFloorGroup(await closed).Timeout(TimeSpan.FromSeconds(30));

            var unlock = Assert.Single(fixture.Server.Stored("UnlockElevator"));
            Assert.Equal("92", (string)unlock.Element("id"));
            Assert.Equal("96", (string)unlock.Element("floorGroupID"));
        }

        /// <summary>
        /// The selected door loaded as SelectScheduleSystemCommand loads it, the selector opened on
        /// the doors page's site: the schedule chosen there is the door's unlock schedule when the
        /// door is read again.
        /// </summary>
        [Fact]
        public async Task DoorsScheduleChosenInTheScheduleSystemSelectorIsSaved()
        {
            var context = RenvenorContext.Instance;
            var doors = new DoorsViewModel { SelectedGatewaySiteInfo = (await context.GetGatewaySiteInfos.Timeout(TimeSpan.FromSeconds(30))).Single() };
            var door = (DoorDTO)await new LoadDoorByIdQuery(91, context).Execute().Timeout(TimeSpan.FromSeconds(30));
            var selector = new ScheduleSystemSelectorViewModel(door, doors.SelectedGatewaySiteInfo);
            selector.Load();
            // The load sets Schedules, then the door's schedule, then IsBusy: a choice made before it ends is overwritten.
            await Until(() => selector.Schedules != null && !selector.IsBusy);
            Assert.Equal(new[] { "Always", "Office hours" }, selector.Schedules.Select(s => s.Description));
            Assert.Null(selector.SelectedSchedule);
            selector.SelectedSchedule = selector.Schedules.Single(s => s.Description == "Office hours");
            var closed = Closing(selector);

            selector.Save();

            Assert.Equal(WindowResult.OK, (await closed).WindowResult);
            var saved = (DoorDTO)await new LoadDoorByIdQuery(91, context).Execute().Timeout(TimeSpan.FromSeconds(30));
            Assert.Equal("2", saved.FKUnlockSchedule);
        }

        /// <summary>
        /// A map added in the map window (as AddNewMapCommand opens it), edited there (as
        /// EditMapModelCommand opens it: a door placed on it) and deleted once confirmed (what
        /// DeleteMapConfirmationCommand closes with), each read back from the server by the maps page.
        /// </summary>
        [Fact]
        public async Task MapIsAddedEditedAndDeletedThroughTheMapWindows()
        {
            var maps = new MapsViewModel();
            await maps.GetListOfMaps().Timeout(TimeSpan.FromSeconds(30));
            var window = new MapWindowViewModel { WindowMode = ChildWindowMode.Add, Map = new GraphicConfigurationViewModel() };
            window.Map.Graphic.PrimaryName = "Roof";
            var closed = Closing(window);

            window.Save();

            var added = await closed;
            Assert.Equal(WindowResult.OK, added.WindowResult);
            await maps.MapSaved(added).Timeout(TimeSpan.FromSeconds(30));
            Assert.Equal(new[] { "Lobby", "Roof" }, maps.Maps.Select(m => m.Description));
            maps.SelectedMap = maps.Maps.Single(m => m.ID == (string)added.Value);

            window = new MapWindowViewModel { WindowMode = ChildWindowMode.Edit, Map = new GraphicConfigurationViewModel(maps.SelectedMap.ID) };
            await Until(() => window.Map.Graphic != null);
            Assert.Equal("Roof", window.Map.Graphic.PrimaryName);
            window.Map.Graphic.GraphicObjects = new[] { new GraphicObjectDTO { ID = "1", ComponentID = "91", ComponentDescription = "Tower entrance", Object = "Door", XPosition = 10, YPosition = 20 } };
            closed = Closing(window);
            window.Save();

            Assert.Equal(maps.SelectedMap.ID, (await closed).Value);
            var door = Assert.IsType<GraphicObjectDoorViewModel>(Assert.Single(await maps.LoadSelectedMap().Timeout(TimeSpan.FromSeconds(30))));
            Assert.Equal("Tower entrance", door.AssociatedComponent.Description);
            Assert.Equal("LOCK", door.State.LockState);

            await maps.DeleteSelectedMap(new WindowResultArgs(null, WindowResult.OK)).Timeout(TimeSpan.FromSeconds(30));
            await Until(() => maps.Maps.All(m => m.Description != "Roof"));
            Assert.Equal(new[] { "Lobby" }, maps.Maps.Select(m => m.Description));
        }
    }
}
