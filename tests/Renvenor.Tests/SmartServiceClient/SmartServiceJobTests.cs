extern alias StandIn;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using DvrDto = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq.DvrDto;
using ConfigCameraDto = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq.ConfigCameraDto;
using GetVideoPlayBackMetaData = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq.GetVideoPlayBackMetaData;
using Xunit;

namespace Renvenor.Tests.SmartServiceClient
{
    /// <summary>
    /// The wire layer's jobs against the SmartService stand-in: log in, command a door, add and read
    /// a card; and a recorder (Exacq) query that answers JSON.
    /// </summary>
    public class SmartServiceJobTests : IDisposable
    {
        private readonly StandIn::SmartService.Server server = new StandIn::SmartService.Server();

        public SmartServiceJobTests()
        {
            server.Start();
        }

        public void Dispose() => server.Dispose();

        private sealed class StandInSystem : ISystem
        {
            public Uri Uri { get; set; }

            public string Username { get; set; }

            public string Password { get; set; }
        }

        /// <summary>
        /// The operator is not mapped to its model here: under Mono, unloading the test domain after
        /// the (large) operator map has run aborts the runtime.
        /// </summary>
        private Task<OperatorDto> LoginAsync()
        {
            var system = new StandInSystem { Uri = new Uri(server.SmartServiceAddress + "/"), Username = "admin", Password = "admin" };
            return new LoginCommandQuery(new LoginOptions(system, LoginApplicationType.EntraPassWeb), new Encryption())
                .ExecuteAsync(CancellationToken.None);
        }

        private ISystemBase Address => new StandInSystem { Uri = new Uri(server.SmartServiceAddress + "/") };

        [Fact]
        public async Task LoggedInOperatorUnlocksADoorUntilTheSessionEnds()
        {
            var op = await LoginAsync();

            Assert.False(string.IsNullOrEmpty(op.SessionKey));
            Assert.Equal("Administrator", op.OperatorName);
            Assert.True(await new UnlockDoorCommandQuery("1").ExecuteAsync(Address, op.SessionKey, CancellationToken.None));

            Assert.True(await new LogoutCommandQuery().ExecuteAsync(Address, op.SessionKey, CancellationToken.None));
            await Assert.ThrowsAsync<SessionTimeoutException>(() => new UnlockDoorCommandQuery("1").ExecuteAsync(Address, op.SessionKey, CancellationToken.None));
        }

        [Fact]
        public async Task CardIsPostedFromItsModelAndReadBackByItsId()
        {
            var op = await LoginAsync();
            var card = new CardModel
            {
                UserName = "John Smith",
                CardNumber = "00012:34567",
                CardInfo3 = "Lobby",
                EndDate = new DateTime(2030, 1, 31, 8, 30, 0),
                Trace = true,
                WaitForKeypad = false,
                CardState = CardStateType.StolenLost,
                CardAccessLevels = new[] { new CardAccessLevelModel { GatewaySiteId = "1", AccessLevelId = "4" } }
            };

            int id = await new AddCardCommandQuery("0", CardModelsMap.ToDto(card)).ExecuteAsync(Address, op.SessionKey, CancellationToken.None);
            var read = CardModelsMap.ToModel(await new GetCardByIdCommandQuery(id, "0", "0").ExecuteAsync(Address, op.SessionKey, CancellationToken.None));

            Assert.True(id > 1);
            Assert.Equal(id, read.Id);
            Assert.Equal("John Smith", read.UserName);
            Assert.Equal("00012:34567", read.CardNumber);
            Assert.Equal("Lobby", read.CardInfo3);
            Assert.Equal(card.EndDate, read.EndDate);
            Assert.True(read.Trace);
            Assert.False(read.WaitForKeypad);
            Assert.Null(read.Badging);
            Assert.Equal(CardStateType.StolenLost, read.CardState);
            Assert.Equal("4", read.CardAccessLevels.Single().AccessLevelId);
        }

        [Fact]
        public async Task RecorderPlaybackMetadataIsReadFromItsJson()
        {
            using (var recorder = new SmartServiceListener())
            {
                recorder.Answer(200, "{\"Cameras\":{\"5\":{\"IpAddress\":\"10.0.0.5\",\"CameraExtraInfo\":\"lobby\","
                    + "\"Metadata\":[{\"StartDate\":\"2024-01-05T08:30:00\",\"EndDate\":\"2024-01-05T08:45:00\",\"Flags\":64}]}}}");
                var dvr = new DvrDto { ExacqHostUrl = recorder.Uri.AbsoluteUri, ExacqSessionId = "s-1" };

                var metadata = await new GetVideoPlayBackMetaData(dvr, new ConfigCameraDto { Id = "5" }, "2024-01-05", "2024-01-06", 2)
                    .ExecuteAsync(Address, null, CancellationToken.None);

                Assert.Equal("/SmartService/metadata.web", recorder.Path);
                Assert.Equal("s-1", recorder.Query["s"]);
                Assert.Equal("5", recorder.Query["camera"]);
                var camera = metadata.Cameras["5"];
                Assert.Equal("10.0.0.5", camera.IpAddress);
                Assert.Equal(64, camera.Metadata.Single().Flags);
                Assert.Equal(TimeSpan.FromMinutes(15), camera.Metadata[0].EndDate - camera.Metadata[0].StartDate);
            }
        }
    }
}
