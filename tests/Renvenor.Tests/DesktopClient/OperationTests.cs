/*
 * Tests that the desktop client's operation view models show server state and change it: a queued
 * event, door states and door commands, intrusion actions and pinning, map objects, and saving and
 * loading a dock view. The constructor logs in as admin against OperationFixture's shared server
 * before each test, and it keeps the fixture so a test can add records while the client runs. The
 * seeded command resources write fields of the ComponentsStates rows. A test therefore checks a
 * command by reading the state its view model shows after awaiting the command. The intrusion
 * tests start with IntrusionGatewayChosen and dispose the view model's CompositeDisposable in
 * finally.
 */
extern alias Desktop;
extern alias StandIn;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Xml.Linq;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Commands.Intrusions;
using Renvenor.Entrapass.ViewModels.DockViews;
using Renvenor.Entrapass.ViewModels.Operation.Doors;
using Renvenor.Entrapass.ViewModels.Operation.Intrusions;
using Renvenor.Entrapass.ViewModels.Operation.Maps;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The SmartService stand-in with the operation screens' records: the event stream (Events reads
    /// the same queue as the Web UI's EventsAndStayAlive), doors, relays, inputs and an intrusion
    /// partition with their states and commands, maps and dock views.
    /// </summary>
    public sealed class OperationFixture : SmartServiceFixture
    {
        /// <summary>
        /// State rows 1 and 2 match the doors' IDs, and rows 41 and 42 match the panel components.
        /// ExecuteActionPanelComponent copies its ActionValue parameter into PANELCOMPONENTSTATE of
        /// the row named by PanelComponentID. The door commands set LOCKSTATE to fixed values.
        /// Graphics maps the DESCRIPTION column to PrimaryName. The second graphic object is an
        /// Input at component 31, which has no state row.
        /// </summary>
        private const string Seed = @"<Seed>
  <Operators>
    <Operator><ID>1</ID><OperatorID>1</OperatorID><UserName>admin</UserName><Password>admin</Password><OperatorName>Administrator</OperatorName><LanguageCode>en</LanguageCode></Operator>
  </Operators>
  <Resource Path=""EventsAndStayAlive"" List=""Rows"" Queue=""true"" />
  <Resource Path=""Events"" List=""Rows"" Queue=""true"" Store=""EventsAndStayAlive"" />
  <Resource Path=""Doors"" List=""Light"" Component=""12 Door"">
    <Door><ID>1</ID><Description>Front door</Description></Door>
    <Door><ID>2</ID><Description>Back door</Description></Door>
  </Resource>
  <Resource Path=""ComponentsStates"" List=""Rows"">
    <State><ID>1</ID><UNIQUEID>1</UNIQUEID><OPENSTATE>CLOSE</OPENSTATE><LOCKSTATE>LOCK</LOCKSTATE></State>
    <State><ID>2</ID><UNIQUEID>2</UNIQUEID><OPENSTATE>OPEN</OPENSTATE><LOCKSTATE>LOCK</LOCKSTATE></State>
    <State><ID>41</ID><UNIQUEID>41</UNIQUEID><PANELCOMPONENTSTATE>16</PANELCOMPONENTSTATE></State>
    <State><ID>42</ID><UNIQUEID>42</UNIQUEID><PANELCOMPONENTSTATE>12</PANELCOMPONENTSTATE></State>
  </Resource>
  <Resource Path=""Gateways"" Component=""19 Gateway"">
    <Gateway><ID>5</ID><Description>Intrusion gateway</Description></Gateway>
  </Resource>
  <Resource Path=""Owners/5/PanelComponents"" List=""Light"">
    <PanelComponent><ID>41</ID><Description>Ground floor</Description><Object>Partition</Object></PanelComponent>
    <PanelComponent><ID>42</ID><Description>Lobby zone</Description><Object>Zone</Object></PanelComponent>
  </Resource>
  <Resource Path=""Owners/5/AvailablePanelComponentsOperations"" List=""OperationInfos"">
    <OperationInfo><ID>1</ID><ActionDescription>Arm away</ActionDescription><ActionValue>15</ActionValue><ComponentType>Partition</ComponentType></OperationInfo>
    <OperationInfo><ID>2</ID><ActionDescription>Disarm</ActionDescription><ActionValue>16</ActionValue><ComponentType>Partition</ComponentType></OperationInfo>
  </Resource>
  <Resource Path=""ExecuteActionPanelComponent"" Sets=""ComponentsStates"" IdParameter=""PanelComponentID"" Field=""PANELCOMPONENTSTATE"" ValueParameter=""ActionValue"" />
  <Resource Path=""Graphics"" Component=""18 Map GRAPHIC"" Columns=""DESCRIPTION=PrimaryName"">
    <Graphic><ID>1</ID><PrimaryName>Ground floor</PrimaryName>
      <GraphicObjects>
        <GraphicObject><ID>1</ID><ComponentID>1</ComponentID><ComponentDescription>Front door</ComponentDescription><Object>Door</Object><XPosition>20</XPosition><YPosition>40</YPosition></GraphicObject>
        <GraphicObject><ID>2</ID><ComponentID>31</ComponentID><ComponentDescription>Lobby motion</ComponentDescription><Object>Input</Object><XPosition>100</XPosition><YPosition>60</YPosition></GraphicObject>
      </GraphicObjects>
    </Graphic>
    <Graphic><ID>2</ID><PrimaryName>Parking</PrimaryName></Graphic>
  </Resource>
  <Resource Path=""DockViews"" IdElement=""DockViewId"" />
  <Resource Path=""UnlockDoor"" Sets=""ComponentsStates"" Field=""LOCKSTATE"" Value=""UNLOCKOPERATOR"" />
  <Resource Path=""LockDoor"" Sets=""ComponentsStates"" Field=""LOCKSTATE"" Value=""LOCK"" />
  <Resource Path=""DoorBackToSchedule"" Sets=""ComponentsStates"" Field=""LOCKSTATE"" Value=""SCHEDULE"" />
  <Resource Path=""AllEmailNotifications"" Store=""EmailNotification"" List=""EmailNotifications"" />
</Seed>";

        /// <summary>
        /// Replaces the base suite's seed with this one.
        /// </summary>
        public OperationFixture()
            : base(Seed)
        {
        }
    }

    /// <summary>
    /// The desktop client's operation screens (events, doors, relays and inputs, intrusions, maps,
    /// dock views): their view models and Business types, with the operator logged in by the login
    /// command, against the SmartService stand-in.
    /// </summary>
    public class OperationTests : IClassFixture<OperationFixture>
    {
        /// <summary>
        /// Kept so that a test can add records to the running server through Server.Add.
        /// </summary>
        private readonly OperationFixture fixture;

        public OperationTests(OperationFixture fixture)
        {
            this.fixture = fixture;
            // Runs before every test: it points the client at this class's server, and the next
            // line logs in, failing the test if that fails or times out.
            SmartServiceFixture.StartClient(fixture.Server);
            new LoginCommand(RenvenorContext.Instance, "admin", "admin").Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();
        }

        [Fact]
        public async Task QueuedEventReachesTheEventsViewWatcher()
        {
            // Adds an event row to the queue that the client reads. The test expects P1TXT to
            // become the description and DT to be split at the space into date and time.
            fixture.Server.Add("EventsAndStayAlive", new XElement("Event",
                new XElement("ENUM", 7), new XElement("DT", "2027-03-01 09:15:00"), new XElement("ETXT", "Door forced open"),
                new XElement("P1OBJ", "Door"), new XElement("P1ID", 2), new XElement("P1TXT", "Back door")));

            // The predicate skips any other event on the watcher's stream, and the wait fails
            // after 30 s.
            var received = await EventWatcherForEventsView.Instance.ObserveEvents
                .FirstAsync(e => e.EventText == "Door forced open")
                .Timeout(TimeSpan.FromSeconds(30))
                .ToTask();

            Assert.Equal("Back door", received.Description);
            Assert.Equal("2027-03-01", received.EventDate);
            Assert.Equal("09:15:00", received.EventTime);
        }
    
        [Fact]
        public async Task DoorListShowsStatesAndDoorCommandsReachTheServer()
        {
            var doors = new DoorsViewModel();
            await doors.LoadDoors().Timeout(TimeSpan.FromSeconds(30));

            // Doors keep their seeded order. Each door's state comes from the row whose UNIQUEID
            // equals its ID, so row 1 reads CLOSE and row 2 reads OPEN.
            Assert.Equal(new[] { "Front door", "Back door" }, doors.Doors.Select(d => d.DoorInfo.Description));
            Assert.Equal(new[] { "CLOSE", "OPEN" }, doors.Doors.Select(d => d.State.OpenState));
            // Only the front door is selected. The back door staying LOCK shows that the commands
            // act on the selected doors only.
            doors.SelectedDoors = doors.Doors.Take(1).ToList();

            // Each command is awaited before its check. The front door's LOCKSTATE goes from
            // UNLOCKOPERATOR to LOCK to SCHEDULE, the values the seed's door commands write.
            await doors.Unlock().Timeout(TimeSpan.FromSeconds(30));
            Assert.Equal("UNLOCKOPERATOR", doors.Doors[0].State.LockState);
            Assert.Equal("LOCK", doors.Doors[1].State.LockState);
            await doors.Lock().Timeout(TimeSpan.FromSeconds(30));
            Assert.Equal("LOCK", doors.Doors[0].State.LockState);
            await doors.BackToSchedule().Timeout(TimeSpan.FromSeconds(30));
            Assert.Equal("SCHEDULE", doors.Doors[0].State.LockState);
        }
    
        /// <summary>
        /// The intrusion page's path: the gateways, then the chosen gateway's rows loaded by
        /// LoadIntrusionsForGatewayCommand (whose states' refresh the page's unload ends).
        /// </summary>
        private static async Task<IntrusionsViewModel> IntrusionGatewayChosen()
        {
            var intrusions = new IntrusionsViewModel();
            // Loads the gateways. The one picked by description has ID 5, whose panel components
            // and operations are seeded under Owners/5.
            await intrusions.LoadGateways().Timeout(TimeSpan.FromSeconds(30));
            intrusions.SelectedGatewayInfo = intrusions.Gateways.Single(g => g.Description == "Intrusion gateway");
            // Apply runs the command against the view model and loads the gateway's rows
            // asynchronously.
            new LoadIntrusionsForGatewayCommand().Apply(intrusions);
            // Polls every 50 ms, for at most 30000 ms of delays, until the view model is no longer
            // busy and its list has been set.
            for (var waited = 0; intrusions.IsBusy || intrusions.PanelComponentsList == null; waited += 50)
            {
                Assert.True(waited < 30000, "Timed out.");
                await Task.Delay(50);
            }

            return intrusions;
        }

        [Fact]
        public async Task IntrusionPartitionIsArmedAndDisarmed()
        {
            var intrusions = await IntrusionGatewayChosen();
            try
            {
                // The starting states, 16 and 12, come from state rows 41 and 42.
                Assert.Equal(new[] { "16", "12" }, intrusions.PanelComponents.Select(c => c.ComponentState.PanelComponentState));
                var row = intrusions.PanelComponentsList.Single(r => r.PanelComponentInfo.Description == "Ground floor");
                // Only the partition is selected, so an action changes its row alone.
                intrusions.SelectedPanelComponents = intrusions.PanelComponents.Where(c => c.Description == "Ground floor").ToList();

                // The Arm away option carries ActionValue 15, which is written into row 41. The
                // zone's row 42 keeps 12.
                await intrusions.ExecuteIntrusionAction(row.AvailableOptions.Single(c => c.ActionDescription == "Arm away")).Timeout(TimeSpan.FromSeconds(30));
                Assert.Equal(new[] { "15", "12" }, intrusions.PanelComponents.Select(c => c.ComponentState.PanelComponentState));
                // Disarm writes its ActionValue 16 back into row 41.
                await intrusions.ExecuteIntrusionAction(row.AvailableOptions.Single(c => c.ActionDescription == "Disarm")).Timeout(TimeSpan.FromSeconds(30));
                Assert.Equal("16", intrusions.PanelComponents[0].ComponentState.PanelComponentState);
            }
            finally
            {
                // Disposing ends the view model's subscriptions, including the states' refresh, so
                // they do not run past the test.
                intrusions.CompositeDisposable.Dispose();
            }
        }
    
        [Fact]
        public async Task PinningAnIntrusionComponentPutsItInTheOperatorSpaces()
        {
            var intrusions = await IntrusionGatewayChosen();
            try
            {
                // The second row is the Lobby zone.
                var row = intrusions.PanelComponentsList[1];

                // Pinning adds the component to the operator spaces' pinned items and moves its
                // row to the top of the list, as the same-reference check at index 0 shows.
                row.PinCommand.Execute(null);
                Assert.Contains(RenvenorContext.Instance.OperatorSpaces.PanelComponents.PinnedItems, c => c.ID == row.PanelComponentInfo.ID);
                Assert.Same(row, intrusions.PanelComponentsList[0]);
                // Executing the command again unpins the component, leaving the shared context's
                // pinned items without it.
                row.PinCommand.Execute(null);
                Assert.DoesNotContain(RenvenorContext.Instance.OperatorSpaces.PanelComponents.PinnedItems, c => c.ID == row.PanelComponentInfo.ID);
            }
            finally
            {
                intrusions.CompositeDisposable.Dispose();
            }
        }

        [Fact]
        public async Task MapListAndAMapsObjectsWithTheirComponentsStates()
        {
            var maps = new MapsViewModel();
            await maps.GetListOfMaps().Timeout(TimeSpan.FromSeconds(30));
            // The map names come from PrimaryName through the Columns mapping in the seed.
            Assert.Equal(new[] { "Ground floor", "Parking" }, maps.Maps.Select(m => m.Description));

            maps.SelectedMap = maps.Maps[0];
            // Loads the selected map's graphic objects, each paired with the state of its
            // component.
            await maps.LoadSelectedMap().Timeout(TimeSpan.FromSeconds(30));

            // A Door object gets a door view model that carries its component and the state of row
            // 1.
            var door = Assert.IsType<GraphicObjectDoorViewModel>(maps.GraphicObjects[0]);
            Assert.Equal("Front door", door.AssociatedComponent.Description);
            Assert.Equal("CLOSE", door.State.OpenState);
            // The position is the object's XPosition times the factor: 20 × 0.5 = 10.
            door.SetActualXPosition(0.5);
            Assert.Equal(10, door.ActualXPosition);
            // The Input object gets the not-supported view model.
            Assert.True(Assert.IsType<GraphicObjectNotSupportedViewModel>(maps.GraphicObjects[1]).IsNotSupported);
        }
    
        [Fact]
        public async Task DockViewIsSavedAndLoadedBack()
        {
            // IsFirstEdit makes the view open with its title in edit mode.
            var dockView = new DockViewViewModel(new DockViewInfo { PrimaryName = "Lobby watch", IsFirstEdit = true }, true);
            Assert.True(dockView.IsEditingTitle);
            dockView.DockWiewWindowsChangedCommand.Execute(new List<DockViewWindowInfo> { new DockViewWindowInfo { Type = "DOOR" }, new DockViewWindowInfo { Type = "MAP" } });
            var dockViews = new MiniDockViewViewModel();

            // Saving returns the dock view with the id the server assigns in its DockViewId
            // element.
            var saved = await dockViews.SaveDockView(dockView.CurrentDockView).Timeout(TimeSpan.FromSeconds(30));
            Assert.False(string.IsNullOrEmpty(saved.DockViewId));
            // A fresh view model loads the saved dock view by its id. NotSame shows the result is
            // a new object built from the server's copy, not the instance that was saved.
            var loaded = await new MiniDockViewViewModel().LoadDockView(saved.DockViewId).Timeout(TimeSpan.FromSeconds(30));

            Assert.NotSame(saved, loaded);
            Assert.Equal("Lobby watch", loaded.PrimaryName);
            Assert.Equal(new[] { "DOOR", "MAP" }, loaded.Windows.Select(w => w.Type));
        }
    }
}
