/*
 * Checks the SmartService client against a server started from the StandIn alias. One test gets
 * component states for doors, relays and inputs, then updates them after an unlock. Another lists
 * panel components and reads one by id. A last class checks how DeviceViewModel decides whether
 * the selected devices share one type and which action menu it shows. Each
 * ComponentStateRulesTests test starts its own server in the constructor and disposes it
 * afterwards, and must log in first.
 */
extern alias StandIn;

using System;
using System.Collections.Generic;
using INotifyPropertyChanged = System.ComponentModel.INotifyPropertyChanged;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.Server.Business.Models;
using Xunit;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The rules the devices and intrusion screens rest on, through the SmartService client against
    /// the stand-in: component states typed by component and refilled in place, panel components
    /// listed as partitions and zones.
    /// </summary>
    public class ComponentStateRulesTests : IDisposable
    {
        /// <summary>
        /// A new server per test instance, since xUnit builds the class once for each test and
        /// calls Dispose after it.
        /// </summary>
        private readonly StandIn::SmartService.Server server = new StandIn::SmartService.Server();
        private readonly SmartServiceContext context = new SmartServiceContext();

        public ComponentStateRulesTests()
        {
            server.Start();
        }

        public void Dispose() => server.Dispose();

        /// <summary>
        /// The endpoint address gets a trailing "/" appended. The login is made as the EntraPassWeb
        /// application type.
        /// </summary>
        private Task<OperatorModel> LoginAsync()
        {
            var system = new SystemModel
            {
                ServerSettings = new ServerSettingsModel { SmartServiceEndPointAddress = server.SmartServiceAddress + "/" },
                Username = "guard",
                Password = "guard",
            };
            return context.LoginAsync(new LoginOptions(system, LoginApplicationType.EntraPassWeb), CancellationToken.None);
        }

        [Fact]
        public async Task StatesOfPlainComponentsComeTypedAndAnUpdateRefillsThemInPlace()
        {
            await LoginAsync();
            var devices = new List<IComponent>();
            devices.AddRange(await context.Door.GetListOwnerAsync(0));
            devices.AddRange(await context.Relay.GetListOwnerAsync(0, false, default, false, CancellationToken.None));
            devices.AddRange(await context.Input.GetListOwnerAsync(0, false, default, false, CancellationToken.None));

            // One states object covers all the devices, keyed by the device objects themselves.
            var states = await context.ComponentState.GetAsync(devices);

            // The device order is eight doors, then the relay, then the input, and each state's
            // type matches its device's kind.
            Assert.Equal(new[] { typeof(DoorStateItemModel), typeof(DoorStateItemModel), typeof(DoorStateItemModel), typeof(DoorStateItemModel), typeof(DoorStateItemModel), typeof(DoorStateItemModel), typeof(DoorStateItemModel), typeof(DoorStateItemModel), typeof(RelayStateItemModel), typeof(InputStateItemModel) },
                devices.Select(d => states.ComponentStates[d].GetType()));
            var frontDoor = (DoorStateItemModel)states.ComponentStates[devices[0]];
            Assert.Equal(LockStateEnum.Lock, frontDoor.LockState);

            // Records the names of changed properties, to prove the update raised a change for
            // LockState on the existing object.
            var changed = new List<string>();
            ((INotifyPropertyChanged)frontDoor).PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            await context.Door.UnlockAsync(devices[0].Id);
            await context.ComponentState.UpdateAsync(states);

            // UpdateAsync refills the same DoorStateItemModel instance rather than replacing it in
            // the dictionary.
            Assert.Same(frontDoor, states.ComponentStates[devices[0]]);
            Assert.Equal(LockStateEnum.UnlockOperator, frontDoor.LockState);
            Assert.Contains(nameof(DoorStateItemModel.LockState), changed);
        }

        [Fact]
        public async Task PanelComponentsAreListedAsTheirKindAndTheirOneRowIsFoundById()
        {
            await LoginAsync();

            // The list comes back as one partition and one zone, each typed by its kind. Component
            // 42 is fetched alone and comes back as the zone.
            var components = (await context.Panel.GetPanelComponentListAsync()).ToList();
            var zone = await context.Panel.GetPanelComponentAsync(42);

            Assert.Equal(new[] { typeof(PartitionFieldModel), typeof(ZoneFieldModel) }, components.Select(c => c.GetType()));
            Assert.Equal(new[] { "Ground floor", "Lobby zone" }, components.Select(c => c.Description));
            Assert.IsType<ZoneFieldModel>(zone);
            Assert.Equal("Lobby zone", zone.Description);
        }
    }

    /// <summary>
    /// Which action menu a devices selection gets: one type's, or none when the types are mixed.
    /// </summary>
    public class DeviceSelectionRulesTests
    {
        [Fact]
        public void ASelectionIsMixedWhenItsDevicesAreNotAllOfTheFirstOnesType()
        {
            // With nothing selected, the check reports no mix and a null type. All doors give the
            // Door type, and adding a relay makes the selection mixed.
            var viewModel = new Renvenor.Entrapass.Web.UI.Operation.Device.DeviceViewModel(null);
            var doors = new IComponent[] { new Renvenor.Entrapass.SmartService.Client.Business.Models.Doors.DoorFieldModel { Id = 1, Component = ComponentType.Door }, new Renvenor.Entrapass.SmartService.Client.Business.Models.Doors.DoorFieldModel { Id = 2, Component = ComponentType.Door } };
            var relay = new Renvenor.Entrapass.SmartService.Client.Business.Models.Relays.RelayFieldModel { Id = 21, Component = ComponentType.Relay };

            Assert.False(viewModel.IsSelectedDevicesMixedTypes(out var none));
            Assert.Null(none);

            viewModel.SelectedDevices = doors;
            Assert.False(viewModel.IsSelectedDevicesMixedTypes(out var doorType));
            Assert.Equal(ComponentType.Door, doorType);

            viewModel.SelectedDevices = doors.Append(relay);
            Assert.True(viewModel.IsSelectedDevicesMixedTypes());
            // ShowActionMenu with Relay turns on only the relay action menu, leaving the door and
            // input menus off.
            viewModel.ShowActionMenu(ComponentType.Relay);
            Assert.True(viewModel.DisplayRelayActionMenu && !viewModel.DisplayDoorActionMenu && !viewModel.DisplayInputActionMenu);
        }
    }
}
