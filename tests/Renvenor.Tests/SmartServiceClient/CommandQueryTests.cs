/*
 * Tests of the SmartService client's command queries against a local HTTP listener that records
 * each request and replies with the answers queued on it. Each test queues answers and runs a
 * query with a session key. It then checks the method, path, query string and body the listener
 * saw, and what the query made of the answer. xUnit makes a new instance, with its own listener,
 * for each test and disposes it afterwards.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using DvrDto = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq.DvrDto;
using ConfigCameraDto = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq.ConfigCameraDto;
using GetVideoPlayBackMetaData = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq.GetVideoPlayBackMetaData;
using Xunit;

namespace Renvenor.Tests.SmartServiceClient
{
    public class CommandQueryTests : IDisposable
    {
        private readonly SmartServiceListener server = new SmartServiceListener();

        public void Dispose() => server.Dispose();

        [Fact]
        public async Task UnlockDoorPutsTheDelayWithTheSessionKeyAndReadsTheResult()
        {
            server.Answer(200, "<ServiceCommandResult>OK</ServiceCommandResult>");

            // The session key goes in the sdkey query parameter, the door id in id, and the delay
            // in the body.
            bool done = await new TemporarilyUnlockDoorCommandQuery("12", "30").ExecuteAsync(server, "key-1", CancellationToken.None);

            Assert.True(done);
            Assert.Equal("PUT", server.Method);
            Assert.Equal("/SmartService/TemporarilyUnlockDoor", server.Path);
            Assert.Equal("key-1", server.Query["sdkey"]);
            Assert.Equal("12", server.Query["id"]);
            Assert.StartsWith("application/xml", server.ContentType);
            // The body is an XML string element whose value is the delay, "30".
            var body = XElement.Parse(server.Body);
            Assert.Equal("string", body.Name.LocalName);
            Assert.Equal("30", body.Value);
        }

        /// <summary>
        /// Runs once with no namespace and once with a data contract namespace on the root element,
        /// so the reader must accept both.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData(" xmlns=\"http://schemas.datacontract.org/2004/07/Pelreria.SmartLinkSDK\"")]
        public async Task DoorListIsReadWithOrWithoutNamespace(string ns)
        {
            server.Answer(200, $"<ArrayOfLightComponentOfDoor{ns}><LightComponentOfDoor><ID>7</ID><Description>Front</Description>"
                + "<Object>12</Object></LightComponentOfDoor><LightComponentOfDoor><ID>8</ID><Description>Back</Description>"
                + "<Object>12</Object></LightComponentOfDoor></ArrayOfLightComponentOfDoor>");

            var doors = await new GetDoorsBySiteCommandQuery(3).ExecuteAsync(server, "key-1", CancellationToken.None);

            // Single shows the query made exactly one request: a GET with the site id in the path
            // and the key in the query.
            Assert.Equal("GET /SmartService/Sites/3/Doors?sdkey=key-1", server.Requests.Single());
            Assert.Equal(new[] { 7, 8 }, doors.Items.Select(d => d.Id));
            Assert.Equal("Back", doors.Items[1].Description);
            // The Object value 12 is read as ComponentType.Door.
            Assert.Equal(ComponentType.Door, (ComponentType)doors.Items[0].Component);
        }

        [Fact]
        public async Task FaultAnswersRaiseTheExceptionOfTheirType()
        {
            // The three answers are taken in order by the three calls below: 404 NotFound, 401
            // InvalidSession, then 400 with type ERR181.
            server.Answer(404, "<StandardFault><Message>Door 9 does not exist.</Message><Type>NotFound</Type></StandardFault>");
            server.Answer(401, "<StandardFault><Message>The session key is unknown.</Message><Type>InvalidSession</Type></StandardFault>");
            server.Answer(400, "<StandardFault><Message>Bad delay.</Message><Type>ERR181</Type>"
                + "<FirstLanguageErrorDescription>Delai invalide</FirstLanguageErrorDescription></StandardFault>");
            var query = new TemporarilyUnlockDoorCommandQuery("9", "30");

            var missing = await Assert.ThrowsAsync<ComponentDoesNotExistException>(() => query.ExecuteAsync(server, "key-1", CancellationToken.None));
            await Assert.ThrowsAsync<SessionTimeoutException>(() => query.ExecuteAsync(server, "key-1", CancellationToken.None));
            // ThrowsAsync checks the exact type, so ERR181 comes as SmartServiceExceptionBase
            // itself, not as a subclass.
            var other = await Assert.ThrowsAsync<SmartServiceExceptionBase>(() => query.ExecuteAsync(server, "key-1", CancellationToken.None));

            Assert.Equal("Door 9 does not exist.", missing.Message);
            Assert.Equal("Bad delay.", other.Message);
            // Code holds the fault type's number, 181, and Description1 holds the first-language
            // description.
            Assert.Contains("181", other.Code);
            Assert.Equal("Delai invalide", other.Description1);
        }

        [Fact]
        public async Task DeletingAComponentThatIsGoneCountsAsDone()
        {
            server.Answer(404, "<StandardFault><Message>Door 9 does not exist.</Message><Type>NotFound</Type></StandardFault>");
            var query = new TemporarilyUnlockDoorCommandQuery("9", "30");
            // A NotFound fault from the wrapped handler becomes the given result, true, instead of
            // an exception.
            var handler = new ComponentDoesNotExistCommandHandler<bool>(true,
                new FuncCommandHandler<bool>(async ct => await query.ExecuteAsync(server, "key-1", ct)));

            Assert.True(await handler.ExecuteAsync(CancellationToken.None));
        }

        [Fact]
        public void ComponentStatesAreAskedSinceTheGivenStatus()
        {
            server.Answer(200, "<ArrayOfSmartLinkDataRow />");
            // The session's login options point at the listener, and its operator carries the
            // session key.
            var session = new SmartService { LoginOptions = new LoginOptions(server, LoginApplicationType.EntraPassWeb), Operator = new OperatorModel { SessionKey = "key-1" } };

            // Even with no components, the status id 42 is sent as the statusID parameter.
            new ComponentStateService(session).Get(new IComponent[0], 42);

            Assert.Equal("42", server.Query["statusID"]);
        }

        [Fact]
        public async Task UploadDataPostsTheFileContents()
        {
            server.Answer(200, string.Empty);
            var contents = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("line 1\nline 2"));

            await new UploadDataCommandQuery("badge.txt", "13", contents).ExecuteAsync(server, "key-1", CancellationToken.None);

            Assert.Equal("POST", server.Method);
            Assert.Equal("/SmartService/UploadData/badge.txt", server.Path);
            Assert.Equal("13", server.Query["length"]);
            Assert.Equal("line 1\nline 2", server.Body);
        }

        [Fact]
        public async Task RecorderPlaybackMetadataIsReadFromItsJson()
        {
            // The answer is JSON keyed by camera id; its one metadata entry ends fifteen minutes
            // after it starts.
            server.Answer(200, "{\"Cameras\":{\"5\":{\"IpAddress\":\"10.0.0.5\",\"CameraExtraInfo\":\"lobby\","
                + "\"Metadata\":[{\"StartDate\":\"2024-01-05T08:30:00\",\"EndDate\":\"2024-01-05T08:45:00\",\"Flags\":64}]}}}");
            // The recorder's host URL is the listener itself, and the query runs with a null
            // session key.
            var dvr = new DvrDto { ExacqHostUrl = server.Uri.AbsoluteUri, ExacqSessionId = "s-1" };

            var metadata = await new GetVideoPlayBackMetaData(dvr, new ConfigCameraDto { Id = "5" }, "2024-01-05", "2024-01-06", 2)
                .ExecuteAsync(server, null, CancellationToken.None);

            // The s and camera parameters come from the recorder's session id and the camera's id.
            Assert.Equal("/SmartService/metadata.web", server.Path);
            Assert.Equal("s-1", server.Query["s"]);
            Assert.Equal("5", server.Query["camera"]);
            var camera = metadata.Cameras["5"];
            Assert.Equal("10.0.0.5", camera.IpAddress);
            Assert.Equal(64, camera.Metadata.Single().Flags);
            // Both dates are parsed, so their difference is fifteen minutes.
            Assert.Equal(TimeSpan.FromMinutes(15), camera.Metadata[0].EndDate - camera.Metadata[0].StartDate);
        }
    }
}
