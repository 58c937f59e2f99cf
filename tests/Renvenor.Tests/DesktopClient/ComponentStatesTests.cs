/*
 * Tests the desktop client's operation screens for doors, relays and intrusion components against
 * a SmartService server seeded from the inline XML of ComponentStatesFixture. Each test logs in
 * through the login command, then drives a view model, command or query. It checks the result
 * either on the view model or in the server's stored records and request counts. The intrusions
 * screen, which starts an automatic refresh, is disposed in finally blocks, and items put into the
 * shared operator spaces are taken out again so later tests see the same pinned and monitored
 * lists. WaitUntil polls a condition instead of sleeping a fixed time.
 */
extern alias Desktop;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Queries.Components;
using Renvenor.Entrapass.Business.Enums;
using Desktop::Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.ViewModels.Commands.Components;
using Renvenor.Entrapass.ViewModels.Commands.Doors;
using Renvenor.Entrapass.ViewModels.Commands.Intrusions;
using Renvenor.Entrapass.ViewModels.Operation.Doors;
using Renvenor.Entrapass.ViewModels.Operation.Intrusions;
using Renvenor.Entrapass.ViewModels.Operation.Relays;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The SmartService stand-in with the components' states: a door with its full status and its
    /// temporary unlock, a relay and its temporary activation, the intrusion components of gateway 5 with their operations and states, and
    /// an e-mail notification of the partition.
    /// </summary>
    public sealed class ComponentStatesFixture : SmartServiceFixture
    {
        /// <summary>
        /// Component states are keyed by ID: 1 is the door, 41 and 42 the partition and zone of
        /// gateway 5, and 21 the relay. The tests expect resources with Sets, Field and Value to
        /// write that value into the given field of the matching ComponentsStates record, and those
        /// with Store to serve another resource's records.
        /// </summary>
        private const string Seed = @"<Seed>
  <Operators>
    <Operator><ID>1</ID><OperatorID>1</OperatorID><UserName>admin</UserName><Password>admin</Password><OperatorName>Administrator</OperatorName><LanguageCode>en</LanguageCode></Operator>
  </Operators>
  <Resource Path=""ComponentsStates"" List=""Rows"">
    <State><ID>1</ID><UNIQUEID>1</UNIQUEID><OPENSTATE>CLOSE</OPENSTATE><LOCKSTATE>LOCK</LOCKSTATE></State>
    <State><ID>41</ID><UNIQUEID>41</UNIQUEID><PANELCOMPONENTSTATE>16</PANELCOMPONENTSTATE></State>
    <State><ID>42</ID><UNIQUEID>42</UNIQUEID><PANELCOMPONENTSTATE>12</PANELCOMPONENTSTATE></State>
    <State><ID>21</ID><UNIQUEID>21</UNIQUEID><STATE>DEACTIVATE</STATE></State>
  </Resource>
  <Resource Path=""Relays"" Component=""49 Relay"" Columns=""DESCRIPTION=PrimaryName"">
    <Relay><ID>21</ID><PrimaryName>Lobby lights</PrimaryName></Relay>
  </Resource>
  <Resource Path=""TemporarilyActivateRelay"" Sets=""ComponentsStates"" Field=""STATE"" Value=""ACTIVATE"" />
  <Resource Path=""ComponentsStatesByStatusId"" List=""Rows"" Store=""ComponentsStates"" />
  <Resource Path=""ComponentFullStatus"">
    <ComponentFullStatus><ID>1</ID><LineStatus><Status>Door closed</Status></LineStatus><LineStatus><Status>Door locked</Status></LineStatus></ComponentFullStatus>
  </Resource>
  <Resource Path=""TemporarilyUnlockDoor"" Sets=""ComponentsStates"" Field=""LOCKSTATE"" Value=""UNLOCKOPERATOR"" />
  <Resource Path=""Gateways"" Component=""19 Gateway"">
    <Gateway><ID>5</ID><Description>Intrusion gateway</Description></Gateway>
  </Resource>
  <Resource Path=""Owners/5/PanelComponents"" List=""Light"">
    <PanelComponent><ID>41</ID><Description>Ground floor</Description><Object>Partition</Object></PanelComponent>
    <PanelComponent><ID>42</ID><Description>Lobby zone</Description><Object>Zone</Object></PanelComponent>
  </Resource>
  <Resource Path=""Owners/5/AvailablePanelComponentsOperations"" List=""OperationInfos"">
    <OperationInfo><ID>1</ID><ActionDescription>Arm away</ActionDescription><ActionValue>15</ActionValue><ComponentType>Partition</ComponentType></OperationInfo>
  </Resource>
  <Resource Path=""EmailNotification"">
    <EmailNotification><ID>41</ID><ComponentID>41</ComponentID></EmailNotification>
  </Resource>
  <Resource Path=""AllEmailNotifications"" Store=""EmailNotification"" List=""EmailNotifications"" />
</Seed>";

        public ComponentStatesFixture()
            : base(Seed)
        {
        }
    }

    /// <summary>
    /// The components' states of the desktop client's operation screens (full status, temporary
    /// unlock, the intrusions of a gateway with their states, pins, monitoring and e-mail
    /// notifications), with the operator logged in by the login command.
    /// </summary>
    public class ComponentStatesTests : IClassFixture<ComponentStatesFixture>
    {
        private readonly ComponentStatesFixture fixture;

        public ComponentStatesTests(ComponentStatesFixture fixture)
        {
            this.fixture = fixture;
            SmartServiceFixture.StartClient(fixture.Server);
            // Login is repeated for every test, and the wait is bounded so a silent server fails
            // the test.
            new LoginCommand(RenvenorContext.Instance, "admin", "admin").Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();
        }

        [Fact]
        public async Task FullStatusOfADoorIsReadFromTheServer()
        {
            // The query returns the seeded status lines in their seeded order.
            var status = (ComponentFullStatusDTO)await new LoadComponentFullStatusQuery("1", RenvenorContext.Instance).Execute().Timeout(TimeSpan.FromSeconds(30));
            Assert.Equal(new[] { "Door closed", "Door locked" }, status.Items.Select(line => line.Status));

            // IsBusy is set beforehand so that waiting for it to turn false detects the end of the
            // command's work.
            var doors = new DoorsViewModel { IsBusy = true };
            // Read before Apply, so the count grows by exactly one if the command asks the server
            // once.
            var asked = fixture.Server.RequestCount("ComponentFullStatus");
            new ComponentFullStatusCommand("1").Apply(doors);
            await WaitUntil(() => !doors.IsBusy);
            Assert.Equal(asked + 1, fixture.Server.RequestCount("ComponentFullStatus"));
        }

        [Fact]
        public async Task TemporaryUnlockReachesTheServer()
        {
            // DefaultIfEmpty lets the await complete when the command's observable ends without a
            // value, which would otherwise throw.
            await new UnlockTemporaryTimeComponentCommand(5, ComponentType.DOOR.ToString(), new LightComponentOfDoorInfo { ID = "1" })
                .Apply(new DoorsViewModel()).DefaultIfEmpty().Timeout(TimeSpan.FromSeconds(30));

            // Checked in the server's store: door 1's LOCKSTATE moves from LOCK to UNLOCKOPERATOR.
            Assert.Equal("UNLOCKOPERATOR", (string)fixture.Server.Stored("ComponentsStates").Single(s => (string)s.Element("ID") == "1").Element("LOCKSTATE"));
        }

        [Fact]
        public async Task RelaysPageActivatesTheSelectedRelayForAWhile()
        {
            var relays = new RelaysViewModel();
            await relays.LoadComponents().Timeout(TimeSpan.FromSeconds(30));
            Assert.Equal("DEACTIVATE", Assert.Single(relays.Components).State.State);

            // Every listed relay, here the single relay 21, is selected before the temporary
            // activation.
            relays.SelectedComponents = relays.Components.ToList();
            relays.TemporaryTime = 5;
            await relays.Temporary().Timeout(TimeSpan.FromSeconds(30));

            // The page's own component object shows the new STATE, without the list being reloaded
            // here.
            Assert.Equal("ACTIVATE", relays.Components[0].State.State);
        }

        [Fact]
        public async Task IntrusionsOfAGatewayAreLoadedWithTheirStatesThePinnedFirst()
        {
            var pinned = new LightComponentOfPanelComponentInfo(PanelComponentType.Zone) { ID = "42" };
            // Pinning zone 42 before creating the screen puts it ahead of partition 41, though the
            // seed lists 41 first.
            RenvenorContext.Instance.OperatorSpaces.PanelComponents.PinnedItems.Add(pinned);
            var intrusions = new IntrusionsViewModel();
            try
            {
                await LoadGateway(intrusions);

                Assert.Equal(new[] { "Lobby zone", "Ground floor" }, intrusions.PanelComponentsList.Select(row => row.PanelComponentInfo.Description));
                Assert.Equal(new[] { "42", "41" }, intrusions.PanelComponents.Select(c => c.ID));
                Assert.True(intrusions.PanelComponents[0].IsPinned);
                // States follow component order: 42's state first, then 41's, as seeded.
                Assert.Equal(new[] { "12", "16" }, intrusions.PanelComponents.Select(c => c.ComponentState.PanelComponentState));
                // The gateway's components and the screen's list are the same objects, not copies.
                Assert.Same(intrusions.PanelComponents[1], intrusions.SelectedGatewayInfo.PanelComponents.Single(c => c.ID == "41"));
                // Partition 41 offers the seeded operation 15 followed by a -1 entry that the seed
                // does not contain.
                Assert.Equal(new[] { 15, -1 }, intrusions.PanelComponentsList.Single(row => row.PanelComponentInfo.ID == "41").AvailableOptions.Select(o => o.ActionValue));
            }
            finally
            {
                // The pinned list lives in the shared context, so it is restored even if an
                // assertion fails; disposing the screen stops its refresh.
                RenvenorContext.Instance.OperatorSpaces.PanelComponents.PinnedItems.Remove(pinned);
                intrusions.CompositeDisposable.Dispose();
            }
        }

        [Fact]
        public async Task UnmonitoringDeletesTheEmailNotification()
        {
            var monitored = new LightComponentOfPanelComponentInfo(PanelComponentType.Partition) { ID = "41" };
            // Partition 41 has a seeded e-mail notification, so it starts out monitored.
            RenvenorContext.Instance.OperatorSpaces.PanelComponents.MonitoredItems.Add(monitored);
            var intrusions = new IntrusionsViewModel();
            try
            {
                await LoadGateway(intrusions);
                // Notifications reach the cache asynchronously, so the test waits for them before
                // toggling.
                await WaitUntil(() => intrusions.EmailNotificationsFromCache.Any());
                var row = intrusions.PanelComponentsList.Single(r => r.PanelComponentInfo.ID == "41");
                Assert.True(row.PanelComponentInfo.IsMonitored);

                // On a monitored row the command removes monitoring: it deletes the server's
                // notification, empties the cache and drops the item from MonitoredItems.
                row.MonitorCommand.Execute(null);

                await WaitUntil(() => !intrusions.EmailNotificationsFromCache.Any());
                Assert.Empty(fixture.Server.Stored("EmailNotification"));
                Assert.DoesNotContain(RenvenorContext.Instance.OperatorSpaces.PanelComponents.MonitoredItems, c => c.ID == "41");
            }
            finally
            {
                // Restores the shared list whatever the outcome of the test.
                RenvenorContext.Instance.OperatorSpaces.PanelComponents.MonitoredItems.Remove(monitored);
                intrusions.CompositeDisposable.Dispose();
            }
        }

        /// <summary>
        /// The intrusions screen with gateway 5 chosen and loaded by its command (which starts the
        /// states' automatic refresh, ended by disposing the screen's CompositeDisposable).
        /// </summary>
        private static async Task LoadGateway(IntrusionsViewModel intrusions)
        {
            await intrusions.LoadGateways().Timeout(TimeSpan.FromSeconds(30));
            intrusions.SelectedGatewayInfo = intrusions.Gateways.Single(g => g.ID == "5");
            new LoadIntrusionsForGatewayCommand().Apply(intrusions);
            await WaitUntil(() => !intrusions.IsBusy && intrusions.PanelComponents != null);
        }

        private static async Task WaitUntil(Func<bool> condition)
        {
            // Counts slept time in 50 ms steps and fails once 30000 ms have been spent, so time
            // spent evaluating the condition is not counted.
            for (var waited = 0; !condition(); waited += 50)
            {
                Assert.True(waited < 30000, "Timed out.");
                await Task.Delay(50);
            }
        }
    }
}
