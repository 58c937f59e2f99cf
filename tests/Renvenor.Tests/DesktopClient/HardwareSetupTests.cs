extern alias Desktop;
extern alias StandIn;

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using Desktop::Renvenor.Entrapass.Business.Commands.Clusters;
using Desktop::Renvenor.Entrapass.Business.Commands.Enrollment;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Models;
using Desktop::Renvenor.Entrapass.Business.Queries.Gateways;
using Desktop::Renvenor.Entrapass.Business.Queries.GenericLists;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Entities.Arrays;
using Indeed.Services;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;
using Renvenor.Entrapass.ViewModels.Enrollment;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Site;
using Xunit;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The SmartService stand-in with the hardware setup's records: a gateway, a cluster with its
    /// connection, and the connection's controller.
    /// </summary>
    public sealed class HardwareSetupFixture : IDisposable
    {
        private const string Seed = @"<Seed>
  <Operators>
    <Operator><ID>1</ID><OperatorID>1</OperatorID><UserName>admin</UserName><Password>admin</Password><OperatorName>Administrator</OperatorName><LanguageCode>en</LanguageCode><HardwareSetupMenu>Enable</HardwareSetupMenu><HardwareSetupSite>Enable</HardwareSetupSite></Operator>
  </Operators>
  <Resource Path=""Gateways"" Component=""19 Gateway"">
    <Gateway><ID>7</ID><Description>Corporate gateway</Description><IsCorporate>1</IsCorporate></Gateway>
  </Resource>
  <Resource Path=""Clusters"" Component=""38 Cluster"" Columns=""DESCRIPTION=PrimaryName"">
    <Cluster><ID>3</ID><Description>North campus</Description><PrimaryName>North campus</PrimaryName></Cluster>
  </Resource>
  <Resource Path=""ClusterInfoLabels"" Single=""true"">
    <ClusterInfoLabels><ClusterInfoLabel><ClusterInfoId>1</ClusterInfoId><PrimaryName>Field 1</PrimaryName><SecondaryName>Champ 1</SecondaryName></ClusterInfoLabel></ClusterInfoLabels>
  </Resource>
  <Resource Path=""Sites"" List=""Light"" Component=""53 Site"">
    <Site><ID>1</ID><Description>Main connection</Description><ParentId>3</ParentId><SiteConnection>1</SiteConnection></Site>
  </Resource>
  <Resource Path=""Enrollments"" List=""EnrollmentList"" Key=""MACAddress"">
    <Enrollment><ID>1</ID><MACAddress>00-0A-5C-00-00-01</MACAddress><Status>Online</Status></Enrollment>
  </Resource>
  <Resource Path=""EnrollmentCount"" Count=""Enrollments"" />
  <Resource Path=""Events"" List=""Rows"" Queue=""true"" />
  <Resource Path=""Controllers"" List=""Light"" Component=""10 Controller"" Owner=""SiteID"" AddsTo=""SiteID"">
    <Controller><ID>1</ID><Description>Lobby controller</Description><SiteID>1</SiteID><KTType>5</KTType></Controller>
  </Resource>
</Seed>";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "desktop-hardware-" + Guid.NewGuid().ToString("N"));

        public HardwareSetupFixture()
        {
            Directory.CreateDirectory(folder);
            var seedFile = Path.Combine(folder, "seed.xml");
            File.WriteAllText(seedFile, Seed);
            Server = new Server(seedFile);
            Server.Start();
        }

        public Server Server { get; private set; }

        public void Dispose()
        {
            Server.Dispose();
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// The hardware setup's view models started as App does, with the operator logged in through
    /// the login service, against the SmartService stand-in.
    /// </summary>
    public class HardwareSetupTests : IClassFixture<HardwareSetupFixture>
    {
        private readonly HardwareSetupFixture fixture;

        public HardwareSetupTests(HardwareSetupFixture fixture)
        {
            this.fixture = fixture;
            SmartServiceFixture.StartClient(fixture.Server);
            var login = (OperatorDTO)ServiceProvider.Instance.Resolve<ILoginService>().Login("admin", "admin")
                .Timeout(TimeSpan.FromSeconds(30)).Wait();
            RenvenorContext.Instance.Operator = new Desktop::Renvenor.Entrapass.Business.Models.Operator(login);
        }

        private static async Task Until(Func<bool> condition)
        {
            for (var waited = 0; !condition(); waited += 50)
            {
                Assert.True(waited < 30000, "timed out");
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// What the gateways and clusters screen lists: the gateways first, then (for an operator
        /// who may manage sites) the clusters; a connection's controllers. The screen itself
        /// (GatewaysAndClustersViewModel) and a source's connections read the navigation service,
        /// whose WPF navigation events Mono cannot load, so the test runs its queries and the
        /// connection's load.
        /// </summary>
        [Fact]
        public async Task GatewaysAndClustersLoadWithTheirControllers()
        {
            var context = RenvenorContext.Instance;
            Assert.True(context.Operator.IsMenuHardwareSetupSiteEnabled);

            var gateways = (await new LoadGatewaysForRenvenorContextQuery(context, true, false).Execute().Timeout(TimeSpan.FromSeconds(30))).ToList();
            var clusters = (ArrayOfSmartLinkDataRowDTO)await new LoadGenericListQuery(context, ComponentType.ACCESTYCOALLCONNETION).Execute().Timeout(TimeSpan.FromSeconds(30));

            var gateway = Assert.Single(gateways);
            Assert.Equal("Corporate gateway", gateway.Description);
            Assert.True(new GatewayViewModel { GatewayInfo = gateway }.IsCorporate);
            Assert.Contains("North campus", clusters.Items.Select(c => new GenericInfo(c).Description));
            var connection = new ConnectionViewModel(1);
            connection.LoadControllerItems(false);
            await Until(() => connection.Controllers.Any());
            var controller = Assert.Single(connection.Controllers);
            Assert.Equal("Lobby controller", controller.Description);
            Assert.Equal(KTType.KT400, controller.Type);
            Assert.Equal(RelativeProportion.None, connection.ProportionOfControllersActivated);
        }

        /// <summary>
        /// What the site window and the label window save with: the windows' commands have a
        /// CanExecute, which Indeed's Command moves to the WPF dispatcher (ObserveOnDispatcher, not
        /// implemented under Mono), so the test builds the windows and runs the Business commands
        /// their save commands run.
        /// </summary>
        [Fact]
        public async Task ClusterIsAddedAndItsLabelRenamed()
        {
            var context = RenvenorContext.Instance;
            var window = new HardwareSetupSiteDetailViewModel { WindowMode = ChildWindowMode.Add };
            Assert.False(window.HandleWarning);
            window.ClusterInfo.PrimaryName = "South campus";
            Assert.True(window.HandleWarning);

            var added = (ValueRestResponse<int>)await new AddClusterCommand(window.ClusterInfo, context).Execute().Timeout(TimeSpan.FromSeconds(30));

            var clusters = ServiceProvider.Instance.Resolve<IClusterService>();
            var cluster = (ClusterDTO)await clusters.LoadCluster(context.Operator.SdKey, added.Value.ToString()).Timeout(TimeSpan.FromSeconds(30));
            Assert.Equal("South campus", cluster.PrimaryName);
            var labels = (ArrayOfClusterLabelDTO)await clusters.LoadClusterCustomLabels(context.Operator.SdKey).Timeout(TimeSpan.FromSeconds(30));
            var labelWindow = new ClusterCustomLabelWindowViewModel(labels, "1");
            labelWindow.LabelInfo.PrimaryName = "Building";

            await new UpdateClusterLabelsCommand(labels, context).Execute().Timeout(TimeSpan.FromSeconds(30));

            var saved = (ArrayOfClusterLabelDTO)await clusters.LoadClusterCustomLabels(context.Operator.SdKey).Timeout(TimeSpan.FromSeconds(30));
            var label = Assert.Single(saved.Items);
            Assert.Equal("Building", label.PrimaryName);
            Assert.Equal("Champ 1", label.SecondaryName);
        }
            /// <summary>
        /// The site list as the site configuration shows it (no connections: a cluster's connections
        /// read Indeed's navigation service, which Mono cannot load), loaded as its page's Loaded
        /// event does.
        /// </summary>
        private sealed class SiteList : HardwareSetupSitesViewModel
        {
            public SiteList()
            {
                DisplayConnections = false;
                OnLoaded(true);
            }
        }

        /// <summary>
        /// The site list: the clusters sorted by name, the first selected with its names read from
        /// the server; the name filter; a selected cluster's edit rolled back, then saved.
        /// </summary>
        [Fact]
        public async Task SiteListFiltersAndItsClusterIsRolledBackAndSaved()
        {
            var sites = new SiteList();
            // Every cluster reads its names: the test waits for all (one still reading when the server stops would fail).
            await Until(() => sites.SelectedCluster != null && sites.DisplayedClusters.All(c => c.ClusterInfo != null));
            Assert.Contains("North campus", sites.DisplayedClusters.Select(c => c.Description));
            Assert.Equal(sites.DisplayedClusters.First(), sites.SelectedCluster);

            sites.FilteringCriteria = "NORTH";
            await Until(() => sites.DisplayedClusters.All(c => c.Description.Contains("North")));
            var cluster = sites.SelectedCluster;
            Assert.Equal("North campus", cluster.Description);

            cluster.ClusterInfo.PrimaryName = "Renamed";
            Assert.True(cluster.HasChanged);
            cluster.RollBackChanges();
            Assert.Equal("North campus", cluster.ClusterInfo.PrimaryName);
            Assert.False(cluster.HasChanged);

            cluster.ClusterInfo.Comment = "Main buildings";
            var saved = false;
            cluster.SaveCluster(_ => saved = true, _ => { });
            await Until(() => saved);
            Assert.False(cluster.HasChanged);
            var stored = (ClusterDTO)await ServiceProvider.Instance.Resolve<IClusterService>().LoadCluster(RenvenorContext.Instance.Operator.SdKey, cluster.ID).Timeout(TimeSpan.FromSeconds(30));
            Assert.Equal("Main buildings", stored.Comment);
        }

        /// <summary>
        /// The connection window: a connection with no name is refused with the window's message
        /// and nothing is sent; named, it is added and the window closes; opened on it for an edit,
        /// it reads the connection from the server, and a new name is saved.
        /// </summary>
        [Fact]
        public async Task ConnectionWithoutNameIsRefusedThenAddedAndEdited()
        {
            var closed = 0;
            var window = new ConnectionWindowViewModel
            {
                CurrentConnection = new ConnectionViewModel(0) { Connection = new SiteInfo(new SiteDTO { ClusterId = "3" }) },
                WindowMode = ChildWindowMode.Add
            };
            window.OnClose.Subscribe(_ => closed++);
            var sites = fixture.Server.RequestCount("Sites");

            window.Save();

            Assert.True(window.IsVisibleErrorMessage);
            Assert.Equal("RequiredNames", window.ErrorMessage);
            Assert.Equal(sites, fixture.Server.RequestCount("Sites"));

            window.CurrentConnection.Connection.PrimaryName = "East wing";
            window.Save();
            await Until(() => closed == 1);
            var added = fixture.Server.Stored("Sites").Last();
            Assert.Equal("East wing", (string)added.Element("PrimaryName"));
            Assert.Equal("3", (string)added.Element("ClusterId"));

            var edit = new ConnectionWindowViewModel { CurrentConnection = new ConnectionViewModel(int.Parse((string)added.Element("ID"))), WindowMode = ChildWindowMode.Edit };
            edit.OnClose.Subscribe(_ => closed++);
            edit.Load();
            await Until(() => edit.CurrentConnection.Connection != null);
            Assert.Equal("East wing", edit.CurrentConnection.Connection.PrimaryName);
            edit.CurrentConnection.Connection.PrimaryName = "West wing";
            edit.Save();
            await Until(() => closed == 2);
            Assert.Equal("West wing", (string)fixture.Server.Stored("Sites").Last().Element("PrimaryName"));
        }

        /// <summary>
        /// An add that fails with no answer of the server (none at the address) keeps the window
        /// open, as an edit or a clone that fails does. The window's save shows the error in WPF's
        /// dialog, which Mono cannot load: the test runs the answer handler (internal to the view
        /// models) as the save does.
        /// </summary>
        [Fact]
        public void ConnectionAddThatFailsKeepsTheWindowOpen()
        {
            var closed = false;
            var window = new ConnectionWindowViewModel
            {
                CurrentConnection = new ConnectionViewModel(0) { Connection = new SiteInfo(new SiteDTO { ClusterId = "3" }) },
                WindowMode = ChildWindowMode.Add
            };
            window.OnClose.Subscribe(_ => closed = true);
            var failed = new ExceptionRestResponse(new WebException("Connection refused"), 0);
            var handler = typeof(ConnectionWindowViewModel).Assembly.GetType("Renvenor.Entrapass.ViewModels.Commands.Connections.HandleAddConnectionResponseCommand");

            handler.GetMethod("Apply").Invoke(Activator.CreateInstance(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { failed, "7" }, null), new object[] { window });

            Assert.False(closed);
        }

        /// <summary>
        /// The unassigned controllers window lists the controllers waiting for enrollment; the
        /// wizard adds one to a connection (the server holds it there); its enrollment is deleted.
        /// </summary>
        [Fact]
        public async Task UnassignedControllerIsAssignedToAConnectionAndItsEnrollmentDeleted()
        {
            var window = new UnassignedControllersWindowViewModel();
            await Until(() => window.UnassignedControllers != null && window.UnassignedControllers.Any());
            var controller = Assert.Single(window.UnassignedControllers);
            Assert.Equal("00-0A-5C-00-00-01", controller.MacAddress);

            var wizard = new EnrollmentWizardWindowViewModel(controller);
            await Until(() => wizard.Connections != null);
            wizard.SelectedConnection = wizard.Connections.Single(c => c.ID == "1");
            var closed = false;
            wizard.OnClose.Subscribe(_ => closed = true);
            wizard.Finish();
            await Until(() => closed);
            var assigned = fixture.Server.Stored("Controllers").Single(c => (string)c.Element("MACAddress") == "00-0A-5C-00-00-01");
            Assert.Equal("1", (string)assigned.Element("SiteID"));

            await new DeleteEnrollmentCommand(controller.MacAddress, RenvenorContext.Instance).Execute().Timeout(TimeSpan.FromSeconds(30));
            Assert.Empty(fixture.Server.Stored("Enrollments"));
        }

        /// <summary>
        /// An enrollment that comes while the window is open is listed; a closed window no longer
        /// reads the list.
        /// </summary>
        [Fact]
        public async Task ClosedUnassignedControllersWindowNoLongerReadsTheList()
        {
            var closed = new UnassignedControllersWindowViewModel();
            await Until(() => closed.UnassignedControllers != null);
            closed.ConfirmAndCloseCommand.Execute(null);
            var shown = closed.UnassignedControllers;
            var open = new UnassignedControllersWindowViewModel();
            await Until(() => open.UnassignedControllers != null);

            fixture.Server.Add("Enrollments", new XElement("Enrollment", new XElement("MACAddress", "00-0A-5C-00-00-02"), new XElement("Status", "Online")));
            await Until(() => open.UnassignedControllers.Any(c => c.MacAddress == "00-0A-5C-00-00-02"));
            await Task.Delay(500);
            open.ConfirmAndCloseCommand.Execute(null);
            await new DeleteEnrollmentCommand("00-0A-5C-00-00-02", RenvenorContext.Instance).Execute().Timeout(TimeSpan.FromSeconds(30));

            Assert.Same(shown, closed.UnassignedControllers);
        }
    }
}
