/*
 * Calls each REST service of the desktop client directly, resolving it from the global
 * ServiceProvider after Client.Module.Initialize has registered it. Every call's observable answer
 * is awaited with a 30-second timeout, and the response type tells the outcome. A typed DTO or
 * value comes back on success, RestResponse.Empty for calls with no body, StandardErrorDTO for a
 * server fault and ExceptionRestResponse when no server answers. Most tests first log in to get
 * the session key the other calls take.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Rest;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The desktop client's REST services as Client.Module registers them, against the
    /// SmartService stand-in whose address is set as ServerConfig's "EndPointAddress".
    /// </summary>
    public class ClientServicesTests : IClassFixture<SmartServiceFixture>
    {
        private readonly SmartServiceFixture fixture;

        public ClientServicesTests(SmartServiceFixture fixture)
        {
            this.fixture = fixture;
            // xUnit builds a new instance per test, so this resets the address that
            // UnreachableServerGivesExceptionResponse changes; the address is set before the
            // module registers the services.
            ServerConfig.Set(ServerConfigKeys.EndPointServiceAddress, fixture.Server.SmartServiceAddress);
            Entrapass.Client.Module.Initialize();
        }

        private static T Service<T>()
        {
            return ServiceProvider.Instance.Resolve<T>();
        }

        private static async Task<IRestResponse> Answer(IAsyncData<IRestResponse> call)
        {
            // Bounds each call so an unanswered request fails the test instead of hanging it.
            return await call.Timeout(TimeSpan.FromSeconds(30));
        }

        private static async Task<Guid> Login()
        {
            var login = (OperatorDTO)await Answer(Service<ILoginService>().Login("Admin", "admin"));
            // The session key comes back as text and is parsed into the Guid the other services
            // take.
            return Guid.Parse(login.SessionKey);
        }

        [Fact]
        public async Task LoginOpensSessionAndRefusesWrongPassword()
        {
            Assert.NotEqual(Guid.Empty, await Login());

            var refused = Assert.IsType<StandardErrorDTO>(await Answer(Service<ILoginService>().Login("admin", "wrong")));
            Assert.Equal("LoginFailed", refused.Type);
        }

        [Fact]
        public async Task GlobalFindCardFindsTheCard()
        {
            // The search text "Jane" is expected to match exactly one seeded card.
            var found = Assert.IsType<GlobalFindCardsDTO>(await Answer(Service<ICardService>().GetGlobalFindCards(await Login(), "Jane", 10, "0", "", "")));

            var card = Assert.Single(found.Items);
            Assert.Equal("00001:00001", card.CardNumber);
            Assert.Equal("Jane Doe", card.UserName);
        }

        [Fact]
        public async Task CardDoorAccessListsTheDoors()
        {
            var access = Assert.IsType<ArrayOfSmartLinkDataRowDTO>(await Answer(Service<ICardService>().GetCardDoorAccess(await Login(), "1", false)));

            Assert.Equal("Front door", Assert.Single(access.Items).GetItemValue("DESCRIPTION"));
        }

        [Fact]
        public async Task DoorIsArmedAndDisarmed()
        {
            var session = await Login();

            // Both calls must return the shared empty response, checked by reference.
            Assert.Same(RestResponse.Empty, await Answer(Service<IDoorService>().ArmDoorById(session, "1")));
            Assert.Same(RestResponse.Empty, await Answer(Service<IDoorService>().DisarmDoorById(session, "1")));
        }

        [Fact]
        public async Task ClusterIsAddedThenUpdated()
        {
            var session = await Login();
            var clusters = Service<IClusterService>();
            var cluster = new ClusterDTO { PrimaryName = "North" };

            var added = Assert.IsType<ValueRestResponse<int>>(await Answer(clusters.AddCluster(session, cluster)));
            // The id returned by AddCluster is put on the DTO so the update targets the added
            // cluster.
            cluster.ID = added.Value.ToString();
            cluster.PrimaryName = "North wing";
            Assert.Same(RestResponse.Empty, await Answer(clusters.UpdateCluster(session, cluster)));

            var loaded = Assert.IsType<ClusterDTO>(await Answer(clusters.LoadCluster(session, cluster.ID)));
            Assert.Equal("North wing", loaded.PrimaryName);
            // After an update the server reports the cluster's State as "Modified".
            Assert.Equal("Modified", loaded.State);
        }

        [Fact]
        public async Task EnrollmentAddedIsListed()
        {
            var session = await Login();
            var enrollments = Service<IEnrollmentService>();

            Assert.Same(RestResponse.Empty, await Answer(enrollments.AddEnrollment(session, new EnrollmentCreationDTO { MACAddress = "00:20:4A:01:02:03" })));

            var list = Assert.IsType<EnrollmentListDTO>(await Answer(enrollments.GetEnrollmentList(session)));
            Assert.Contains(list.Items, e => e.MACAddress == "00:20:4A:01:02:03");
        }

        /// <summary>
        /// With and without CatchExceptions on the request, a fault comes back as the server's
        /// StandardErrorDTO, carrying the request that failed.
        /// </summary>
        [Fact]
        public async Task ErrorAnswerComesBackAsStandardError()
        {
            // A random Guid is a session the server never issued.
            var unknownSession = Guid.NewGuid();

            var intercepted = Assert.IsType<StandardErrorDTO>(await Answer(Service<IDoorService>().ArmDoorById(unknownSession, "1")));
            Assert.Equal("InvalidSession", intercepted.Type);
            Assert.Contains("ArmDoor", intercepted.RequestUrl);

            var thrown = Assert.IsType<StandardErrorDTO>(await Answer(Service<ICardService>().GetCardDoorAccess(unknownSession, "1", false)));
            Assert.Equal("InvalidSession", thrown.Type);
        }

        [Fact]
        public async Task UnreachableServerGivesExceptionResponse()
        {
            // Binding to port 0 lets the system pick a free port; stopping the listener leaves it
            // closed, so the call below finds nothing listening.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The address is changed after the module was initialized, so the test expects each
            // call to read it anew.
            ServerConfig.Set(ServerConfigKeys.EndPointServiceAddress, "http://127.0.0.1:" + closedPort + "/SmartService");

            var failure = Assert.IsType<ExceptionRestResponse>(await Answer(Service<IDoorService>().ArmDoorById(Guid.NewGuid(), "1")));
            // The underlying WebException is carried as the response's Value.
            Assert.IsType<WebException>(failure.Value);
        }
    }
}
