/*
 * Three tests of the LDAP synchronisation's rules. The first builds a login client in a fresh
 * Unity container and logs in to a seeded in-process SmartService server, then to a port with
 * nothing listening, to tell a fault the server answers apart from a server out of reach. The
 * second pushes one event to LdapCommandsService over canned command lists and records on a fake
 * which synchronisation starts. The third holds a worker's run open on a task completion source
 * while a second Synchronize call is made, then releases it.
 */
extern alias StandIn;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.Web;
using Renvenor.Entrapass.Client.ActiveDirectory.Interfaces;
using Renvenor.Entrapass.Client.ActiveDirectory.Models;
using Renvenor.Entrapass.Client.Web.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Models;
using Renvenor.Entrapass.Ldap.Business.Services;
using Renvenor.Entrapass.Ldap.Business.Services.Workers;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Xunit;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.Ldap
{
    /// <summary>
    /// The rules the synchronisation rests on: how server calls fail (a fault the server answers
    /// skips one operator, a server out of reach stops the run), and which synchronisation the
    /// server's commands start.
    /// </summary>
    public class LdapRulesTests
    {
        /// <summary>
        /// Each call builds its own container, so the two clients in the first test share no
        /// registrations. The query status pusher is registered as a container-controlled singleton
        /// before the modules' Init calls. The endpoint and the twenty-second timeout are set
        /// through static calls on SmartServiceConfig before the login service is resolved.
        /// </summary>
        private static ILoginRestService LoginClient(string endpoint)
        {
            var container = new UnityContainer();
            container.RegisterType<IQueryStatusPusher, QueryStatusService>(new ContainerControlledLifetimeManager());
            Renvenor.Entrapass.SmartService.Module.Init(container);
            Renvenor.Entrapass.Business.Module.Init(container, c => 1);
            Renvenor.Entrapass.SmartService.SmartServiceConfig.SetEndpoint(endpoint);
            Renvenor.Entrapass.SmartService.SmartServiceConfig.SetIntervalToTimeout(TimeSpan.FromSeconds(20));
            return container.Resolve<ILoginRestService>();
        }

        [Fact]
        public async Task AServerFaultIsAnEntrapassExceptionAndAnUnreachableServerARestException()
        {
            // The seed gives the server one operator, admin with password admin, so the first
            // login succeeds and the one with "wrong" is refused.
            var seed = Path.GetTempFileName();
            File.WriteAllText(seed, "<Seed><Operators><Operator><ID>1</ID><UserName>admin</UserName><Password>admin</Password></Operator></Operators></Seed>");
            using (var server = new Server(seed))
            {
                server.Start();
                var client = LoginClient(server.SmartServiceAddress);

                var op = await client.Login(CancellationToken.None, "admin", "admin", false);
                // A successful login carries a session key other than Guid.Empty.
                Assert.NotEqual(Guid.Empty, op.AccountSettings.SessionKey);
                // A refused login comes as EntrapassException, not as a result. Its Type is the
                // server's fault type, and its RequestUrl holds the login path and query.
                var fault = await Assert.ThrowsAsync<EntrapassException>(() => client.Login(CancellationToken.None, "admin", "wrong", false));
                Assert.Equal("LoginFailed", fault.Type);
                Assert.Contains("/SmartService/login?", fault.RequestUrl);
            }

            File.Delete(seed);

            // Binding to port 0 lets the system pick a free port, and stopping the listener at
            // once leaves that port with nothing listening. The login below then can't connect and
            // fails with RestException rather than EntrapassException.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var closedPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            await Assert.ThrowsAsync<RestException>(() => LoginClient("http://127.0.0.1:" + closedPort + "/SmartService").Login(CancellationToken.None, "admin", "admin", false));
        }

        [Fact]
        public void AFullCacheCommandSynchronisesAllDirectoriesInsteadOfSingleOnes()
        {
            var events = new FakeEvents();
            var synchronization = new FakeSynchronization();
            // Two SingleUpdate commands start one SynchronizeNow per directory, recorded as their
            // ids in command order.
            var commands = new LdapCommandsService(events, new FakeLdapService(
                new LdapAsyncCommandInfo { SyncType = LdapAsyncCommandInfoActionType.SingleUpdate, ActiveDirectoryId = 2 },
                new LdapAsyncCommandInfo { SyncType = LdapAsyncCommandInfoActionType.SingleUpdate, ActiveDirectoryId = 3 }), synchronization);
            // The handle InitializeSubscription returns is disposed at the block's end, before the
            // second service subscribes to the same events subject, so only one service reacts to
            // each event.
            using (((IInitializable)commands).InitializeSubscription())
            {
                // One Unit on the commands subject makes the service read the command list from
                // the fake ILdapService.
                events.Commands.OnNext(Unit.Default);
                // The test polls, since the calls may be recorded after OnNext returns.
                LdapServiceHost.WaitFor(() => synchronization.Calls.Count == 2, "the single synchronisations");
                Assert.Equal(new[] { "2", "3" }, synchronization.Calls);
            }

            // Calls is cleared so the second case is checked alone; the same fake synchronisation
            // and events are reused.
            synchronization.Calls.Clear();
            var withFullCache = new LdapCommandsService(events, new FakeLdapService(
                new LdapAsyncCommandInfo { SyncType = LdapAsyncCommandInfoActionType.SingleUpdate, ActiveDirectoryId = 2 },
                new LdapAsyncCommandInfo { SyncType = LdapAsyncCommandInfoActionType.FullCache }), synchronization);
            using (((IInitializable)withFullCache).InitializeSubscription())
            {
                events.Commands.OnNext(Unit.Default);
                // Seeing the first call doesn't prove no single update follows, so the test sleeps
                // 200 ms more before checking. "all" must then be the only call: the FullCache
                // command replaces the single update for directory 2.
                LdapServiceHost.WaitFor(() => synchronization.Calls.Count > 0, "the synchronisation");
                Thread.Sleep(200);
                Assert.Equal(new[] { "all" }, synchronization.Calls);
            }
        }

        [Fact]
        public async Task ASecondSynchroniseDuringARunLeavesTheRunToFinish()
        {
            // A Logging instance is created only when Logging.Instance is null, so one made
            // earlier in the run is reused.
            if (ApplicationFramework.Logging.Logging.Instance == null)
                new ApplicationFramework.Logging.Logging(new ApplicationFramework.Services.LoggingService());
            var history = new FakeHistory();
            // NoOperators returns no modified operators, so a run has no operator to push.
            var worker = new LdapSynchronizeWorker(new LdapConfiguration { ActiveDirectoryId = 1, EnableDirectoryService = true },
                new NoOperators(), null, history, null);

            // The first run waits on history.LastSync, which isn't completed yet, so it is still
            // in progress when the second call is made.
            var run = worker.Synchronize(CancellationToken.None);
            // This second call must complete while the first run still waits. If it waited for
            // that run, this await would never end, because LastSync is only set on the next line.
            await worker.Synchronize(CancellationToken.None);
            // Completing the date lets the first run go on and finish.
            history.LastSync.SetResult(new DateTime(2024, 1, 5));
            await run;

            // Success and a saved date show the first run finished despite the second call.
            Assert.Equal(SynchronizationState.Success, (await worker.GetSynchronizationState(CancellationToken.None)).State);
            Assert.NotNull(history.Saved);
        }

        /// <summary>
        /// Returns an empty operator array for any configuration and date.
        /// </summary>
        private sealed class NoOperators : IActiveDirectoryQueryClient
        {
            public Task<LdapOperator[]> GetLastModifiedOperators(CancellationToken ct, LdapConfiguration configuration, DateTime lastSyncDate) => Task.FromResult(new LdapOperator[0]);
        }

        /// <summary>The last synchronisation's date comes when the test gives it, so a run waits there.</summary>
        private sealed class FakeHistory : IPersistentLdapSyncHistoryService
        {
            /// <summary>
            /// GetLastSyncDate returns this one task for every directory, so every caller waits
            /// until the test calls SetResult.
            /// </summary>
            public readonly TaskCompletionSource<DateTime> LastSync = new TaskCompletionSource<DateTime>();

            /// <summary>
            /// Stays null until the worker stores a sync date.
            /// </summary>
            public DateTime? Saved;

            public Task<DateTime> GetLastSyncDate(CancellationToken ct, int activeDirectoryId) => LastSync.Task;

            public Task SetLastSyncDate(CancellationToken ct, int activeDirectoryId, DateTime date)
            {
                Saved = date;
                return Task.CompletedTask;
            }

            /// <summary>
            /// Both ClearHistory overloads throw, so a call to either would fail the test.
            /// </summary>
            public Task ClearHistory(CancellationToken ct) => throw new NotSupportedException();

            public Task ClearHistory(CancellationToken ct, int activeDirectoryId) => throw new NotSupportedException();
        }

        private sealed class FakeEvents : ILdapEventsService
        {
            /// <summary>
            /// Commands is the only subject the tests push on. ObserveActiveDirectoryChanged hands
            /// out a new subject on each call, which nothing fires.
            /// </summary>
            public readonly Subject<Unit> Commands = new Subject<Unit>();

            public IObservable<Unit> ObserveActiveDirectoryChanged() => new Subject<Unit>();

            public IObservable<Unit> ObserveAsynchronousCommands() => Commands;
        }

        private sealed class FakeLdapService : Renvenor.Entrapass.Business.Services.ILdapService
        {
            /// <summary>
            /// Every GetAsyncCommandInfos call returns the array given here, as is.
            /// </summary>
            private readonly LdapAsyncCommandInfo[] _commands;

            public FakeLdapService(params LdapAsyncCommandInfo[] commands)
            {
                _commands = commands;
            }

            public Task<LdapConfiguration[]> GetLdapConfigurations(CancellationToken ct) => throw new NotSupportedException();

            public Task<LdapAsyncCommandInfo[]> GetAsyncCommandInfos(CancellationToken ct) => Task.FromResult(_commands);

            public Task SetLdapInformations(CancellationToken ct, LdapInformation[] informations) => throw new NotSupportedException();
        }

        private sealed class FakeSynchronization : ILdapSynchronizationService
        {
            /// <summary>
            /// Records each synchronisation started: a directory id as text, or "all" for
            /// SynchronizeAllNow. The schedule methods throw.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            public void StartSchedules(bool withInitialSynchro = true) => throw new NotSupportedException();

            public void StopSchedules() => throw new NotSupportedException();

            public void SynchronizeNow(int activeDirectoryId) => Calls.Add(activeDirectoryId.ToString());

            public void SynchronizeAllNow() => Calls.Add("all");
        }
    }
}
