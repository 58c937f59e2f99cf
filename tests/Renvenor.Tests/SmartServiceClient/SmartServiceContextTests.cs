/*
 * Drives the SmartService client through SmartServiceContext against a SmartService.Server that
 * each test starts and disposes. The cases cover login and logout, a refused password, listing and
 * unlocking doors, adding, reading and deleting a card, reading events, and the relogin that
 * follows a timed-out session. Every test first logs in through LoginAsync, which points the
 * context at the server's SmartService address. The Door, Card and Event calls then run under that
 * operator's session.
 */
extern alias StandIn;

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Xunit;

namespace Renvenor.Tests.SmartServiceClient
{
    /// <summary>
    /// The jobs of the SmartService client as the Web UI reaches them, through SmartServiceContext,
    /// against the SmartService stand-in.
    /// </summary>
    public class SmartServiceContextTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own server; the
        /// constructor starts it and Dispose stops it.
        /// </summary>
        private readonly StandIn::SmartService.Server server = new StandIn::SmartService.Server();
        /// <summary>
        /// Each test also gets its own context, so a login never carries over from one test to the
        /// next.
        /// </summary>
        private readonly SmartServiceContext context = new SmartServiceContext();

        public SmartServiceContextTests()
        {
            server.Start();
        }

        public void Dispose() => server.Dispose();

        /// <summary>
        /// Hands LoginOptions the server's address and the credentials through ISystem.
        /// </summary>
        private sealed class StandInSystem : ISystem
        {
            public Uri Uri { get; set; }

            public string Username { get; set; }

            public string Password { get; set; }
        }

        /// <summary>
        /// Logs in as the admin user. A different password can be passed to exercise refusal.
        /// </summary>
        private Task<OperatorModel> LoginAsync(string password = "admin")
        {
            var system = new StandInSystem { Uri = new Uri(server.SmartServiceAddress + "/"), Username = "admin", Password = password };
            return context.LoginAsync(new LoginOptions(system, LoginApplicationType.EntraPassWeb), CancellationToken.None);
        }

        [Fact]
        public async Task OperatorLogsInWithASessionKeyAndLogsOut()
        {
            var op = await LoginAsync();

            // Login keeps the returned operator on the context's SmartService, and logout clears
            // it again.
            Assert.Same(op, context.SmartService.Operator);
            Assert.False(string.IsNullOrEmpty(op.SessionKey));
            Assert.Equal("Administrator", op.OperatorName);
            Assert.True(await context.LogoutAsync(CancellationToken.None));
            Assert.Null(context.SmartService.Operator);
        }

        [Fact]
        public async Task WrongPasswordIsRefusedWithTheServersMessage()
        {
            // The refusal surfaces as SmartServiceExceptionBase carrying the server's own message,
            // and no operator is kept afterwards.
            var refused = await Assert.ThrowsAsync<SmartServiceExceptionBase>(() => LoginAsync("wrong"));

            Assert.Equal("The user name or password is not valid.", refused.Message);
            Assert.Null(context.SmartService.Operator);
        }

        [Fact]
        public async Task DoorsOfAControllerAreListedAndOneIsUnlocked()
        {
            await LoginAsync();

            // Lists the doors whose owner is id 1; the server is expected to return exactly the
            // two doors checked below, in that order.
            var doors = (await context.Door.GetListOwnerAsync(1)).ToList();

            Assert.Equal(new[] { "Front door", "Back door" }, doors.Select(d => d.Description));
            Assert.All(doors, d => Assert.Equal(ComponentType.Door, d.Component));
            Assert.True(await context.Door.UnlockAsync(doors[0].Id));
        }

        [Fact]
        public async Task CardHolderWithACardIsAddedReadBackAndDeleted()
        {
            await LoginAsync();
            var card = new CardModel
            {
                UserName = "John Smith",
                CardNumber = "00012:34567",
                CardInfo1 = "Lobby",
                EndDate = new DateTime(2030, 1, 31, 8, 30, 0),
                Trace = true,
                WaitForKeypad = false,
                CardState = CardStateType.StolenLost,
                CardAccessLevels = new[] { new CardAccessLevelModel { GatewaySiteId = "1", AccessLevelId = "4" } }
            };

            // The add has to fill in card.Id, because the read and both deletes below use it.
            Assert.True(await context.Card.AddAsync(card));
            var read = await context.Card.GetAsync(card.Id);

            Assert.Equal("John Smith", read.UserName);
            Assert.Equal("00012:34567", read.CardNumber);
            Assert.Equal("Lobby", read.CardInfo1);
            // The end time, minutes included, has to survive the round trip.
            Assert.Equal(card.EndDate, read.EndDate);
            Assert.True(read.Trace);
            Assert.False(read.WaitForKeypad);
            Assert.Equal(CardStateType.StolenLost, read.CardState);
            Assert.Equal("4", read.CardAccessLevels.Single().AccessLevelId);
            Assert.True(await context.Card.DeleteAsync(card.Id));
            // Once the card is deleted a read throws ComponentDoesNotExistException, yet a second
            // delete of the same id still returns true.
            await Assert.ThrowsAsync<ComponentDoesNotExistException>(() => context.Card.GetAsync(card.Id));
            Assert.True(await context.Card.DeleteAsync(card.Id));
        }

        [Fact]
        public async Task EventsAreReadWithTheirComponents()
        {
            await LoginAsync();

            // The server is expected to hold exactly one event, and Single fails otherwise.
            var e = (await context.Event.GetListAsync()).Single();

            Assert.Equal("Access granted", e.EventText);
            Assert.Equal(new DateTime(2024, 1, 5, 8, 30, 0), e.EventDateTime);
            Assert.Equal(ComponentType.Door, e.Parameter1Component);
            Assert.Equal("Front door", e.Parameter1Text);
        }

        [Fact]
        public async Task CommandWhoseSessionTimedOutLogsInAgainAndIsSentOnceMore()
        {
            var op = await LoginAsync();
            // Ending the session directly through LogoutCommandQuery leaves the context still
            // holding the old session key.
            await new LogoutCommandQuery().ExecuteAsync(context.SmartService.LoginOptions.System, op.SessionKey, CancellationToken.None);

            // With AutoRelogin on, the unlock meets the timed-out session, logs in again and is
            // resent, so it succeeds under a new session key.
            Assert.True(await context.Door.UnlockAsync(1));
            Assert.NotEqual(op.SessionKey, context.SmartService.Operator.SessionKey);

            // With AutoRelogin off, the same timeout reaches the caller as
            // SessionTimeoutException.
            context.SmartService.Options.AutoRelogin = false;
            await new LogoutCommandQuery().ExecuteAsync(context.SmartService.LoginOptions.System, context.SmartService.Operator.SessionKey, CancellationToken.None);
            await Assert.ThrowsAsync<SessionTimeoutException>(() => context.Door.UnlockAsync(1));
        }
    }
}
