using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Business.Managers;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Xunit;

namespace Renvenor.Tests.SmartServiceClient
{
    public class CommandQueryTests : System.IDisposable
    {
        private readonly SmartServiceListener server = new SmartServiceListener();

        public void Dispose() => server.Dispose();

        [Fact]
        public async Task UnlockDoorPutsTheDelayWithTheSessionKeyAndReadsTheResult()
        {
            server.Answer(200, "<ServiceCommandResult>OK</ServiceCommandResult>");

            bool done = await new TemporarilyUnlockDoorCommandQuery("12", "30").ExecuteAsync(server, "key-1", CancellationToken.None);

            Assert.True(done);
            Assert.Equal("PUT", server.Method);
            Assert.Equal("/SmartService/TemporarilyUnlockDoor", server.Path);
            Assert.Equal("key-1", server.Query["sdkey"]);
            Assert.Equal("12", server.Query["id"]);
            Assert.StartsWith("application/xml", server.ContentType);
            var body = XElement.Parse(server.Body);
            Assert.Equal("string", body.Name.LocalName);
            Assert.Equal("30", body.Value);
        }

        [Theory]
        [InlineData("")]
        [InlineData(" xmlns=\"http://schemas.datacontract.org/2004/07/Pelreria.SmartLinkSDK\"")]
        public async Task DoorListIsReadWithOrWithoutNamespace(string ns)
        {
            server.Answer(200, $"<ArrayOfLightComponentOfDoor{ns}><LightComponentOfDoor><ID>7</ID><Description>Front</Description>"
                + "<Object>12</Object></LightComponentOfDoor><LightComponentOfDoor><ID>8</ID><Description>Back</Description>"
                + "<Object>12</Object></LightComponentOfDoor></ArrayOfLightComponentOfDoor>");

            var doors = await new GetDoorsBySiteCommandQuery(3).ExecuteAsync(server, "key-1", CancellationToken.None);

            Assert.Equal("GET /SmartService/Sites/3/Doors?sdkey=key-1", server.Requests.Single());
            Assert.Equal(new[] { 7, 8 }, doors.Items.Select(d => d.Id));
            Assert.Equal("Back", doors.Items[1].Description);
            Assert.Equal(ComponentType.Door, (ComponentType)doors.Items[0].Component);
        }

        [Fact]
        public async Task FaultAnswersRaiseTheExceptionOfTheirType()
        {
            server.Answer(404, "<StandardFault><Message>Door 9 does not exist.</Message><Type>NotFound</Type></StandardFault>");
            server.Answer(401, "<StandardFault><Message>The session key is unknown.</Message><Type>InvalidSession</Type></StandardFault>");
            server.Answer(400, "<StandardFault><Message>Bad delay.</Message><Type>ERR181</Type>"
                + "<FirstLanguageErrorDescription>Delai invalide</FirstLanguageErrorDescription></StandardFault>");
            var query = new TemporarilyUnlockDoorCommandQuery("9", "30");

            var missing = await Assert.ThrowsAsync<ComponentDoesNotExistException>(() => query.ExecuteAsync(server, "key-1", CancellationToken.None));
            await Assert.ThrowsAsync<SessionTimeoutException>(() => query.ExecuteAsync(server, "key-1", CancellationToken.None));
            var other = await Assert.ThrowsAsync<SmartServiceExceptionBase>(() => query.ExecuteAsync(server, "key-1", CancellationToken.None));

            Assert.Equal("Door 9 does not exist.", missing.Message);
            Assert.Equal("Bad delay.", other.Message);
            Assert.Contains("181", other.Code);
            Assert.Equal("Delai invalide", other.Description1);
        }

        [Fact]
        public async Task DeletingAComponentThatIsGoneCountsAsDone()
        {
            server.Answer(404, "<StandardFault><Message>Door 9 does not exist.</Message><Type>NotFound</Type></StandardFault>");
            var query = new TemporarilyUnlockDoorCommandQuery("9", "30");
            var handler = new ComponentDoesNotExistCommandHandler<bool>(true,
                new FuncCommandHandler<bool>(async ct => await query.ExecuteAsync(server, "key-1", ct)));

            Assert.True(await handler.ExecuteAsync(CancellationToken.None));
        }
    
        [Fact]
        public async Task TimedOutSessionLogsInAgainAndSendsOnceMore()
        {
            server.Answer(401, "<StandardFault><Message>The session key is unknown.</Message><Type>InvalidSession</Type></StandardFault>");
            server.Answer(200, "<ServiceCommandResult>OK</ServiceCommandResult>");
            var smartService = new SmartService
            {
                LoginOptions = new LoginOptions(server, LoginApplicationType.EntraPassWeb),
                Operator = new OperatorModel { SessionKey = "old" }
            };
            smartService.Options.AuthenticationManager = new Relogin();
            var handler = new SessionTimeoutCommandHandler<ServiceCommandResultDto>(smartService, new FuncCommandHandler<ServiceCommandResultDto>(
                ct => CommandExecutor.ExecuteAsync(smartService, new TemporarilyUnlockDoorCommandQuery("12", "30"), ct)));

            Assert.True(await handler.ExecuteAsync(CancellationToken.None));
            Assert.Equal(2, server.Requests.Count);
            Assert.Equal("new", server.Query["sdkey"]);
        }

        private sealed class Relogin : IAuthenticationManager
        {
            public Task<bool> ReloginAsync(ISmartService smartService, CancellationToken cancellationToken)
            {
                ((SmartService)smartService).Operator = new OperatorModel { SessionKey = "new" };
                return Task.FromResult(true);
            }

            public Task<OperatorModel> LoginAsync(LoginOptions options, CancellationToken cancellationToken) => throw new System.NotSupportedException();

            public Task<bool> LogoutAsync(ISmartService smartService, CancellationToken cancellationToken) => throw new System.NotSupportedException();
        }
    }
}
