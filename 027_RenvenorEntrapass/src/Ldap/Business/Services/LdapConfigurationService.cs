/*
 * Loads the LDAP configurations, decrypts their passwords and publishes the latest array through a
 * replay subject so that callers can read or watch it by active directory id.
 * InitializeSubscription starts one fetch at once on the thread pool, then fetches again on each
 * active directory change event, or at most once per five-second window while REST errors with
 * status 300 or above keep arriving. A REST error also publishes null right away, which observers
 * see as no configurations until a reload succeeds. Initialize and InitializeAsync throw
 * NotSupportedException.
 */
using System;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using ApplicationFramework.Web;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Business.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class LdapConfigurationService : ILdapConfigurationService, IInitializable, IDisposable
    {
        /// <summary>
        /// Sampling period for REST errors, which caps reloads caused by errors at one per window.
        /// </summary>
        private const int RestErrorRetryWaitInSeconds = 5;
        private readonly IAuthenticationService<EntrapassLdapIdentity> _authService;
        private readonly ILdapService _ldapService;
        private readonly ILdapEventsService _ldapEventsService;
        private readonly IQueryStatusWatcher _queryStatusWatcher;

        private CompositeDisposable _subscriptions;
        private readonly ISubject<LdapConfiguration[]> _ldapConfigurationsSubject;
        private IScheduler _backgroundScheduler;
        private bool _isInitialized;

        public LdapConfigurationService(IAuthenticationService<EntrapassLdapIdentity> authService, ILdapService ldapService, ILdapEventsService ldapEventsService, IQueryStatusWatcher queryStatusWatcher)
        {
            _authService = authService;
            _ldapService = ldapService;
            _ldapEventsService = ldapEventsService;
            _queryStatusWatcher = queryStatusWatcher;
            _subscriptions = new CompositeDisposable();
            // Buffer size 1 means each new subscriber first receives only the most recently
            // published array.
            _ldapConfigurationsSubject = new ReplaySubject<LdapConfiguration[]>(1).DisposeWith(_subscriptions);
            _backgroundScheduler = ThreadPoolScheduler.Instance;
        }
        #region Initializable

        public void Initialize()
        {
            throw new NotSupportedException();
        }

        public Task InitializeAsync(CancellationToken ct)
        {
            throw new NotSupportedException();
        }

        public IDisposable InitializeSubscription()
        {
            if (_isInitialized)
                throw new InvalidOperationException("LdapEventsService is already initialized.");
            _isInitialized = true;
            return InnerInitialize();
        }
        public bool IsInitialized => _isInitialized;

        #endregion

        private IDisposable InnerInitialize()
        {
            //start immediately first time, and poll only when event given,
            //or rest error state given (periodically) to reload new possible ldap configurations in case of some CRs changes
            var pollSubscription = _ldapEventsService.ObserveActiveDirectoryChanged().SelectUnit()
                .Merge(_queryStatusWatcher.ObserveRestError().Where(ex => (int)ex.StatusCode >= 300)
                .Do(_=>_ldapConfigurationsSubject.OnNext(null))
                .Sample(TimeSpan.FromSeconds(RestErrorRetryWaitInSeconds)).SelectUnit())
                .SelectManyDisposePrevious((u, ct) => GetSynchroInfos(ct))
                .StartWith(GetSynchroInfos, _backgroundScheduler)
                .Do(_ldapConfigurationsSubject.OnNext)
                .SubscribeWithErrorLog("Error while listening to the event watcher for ActiveDirectory changes");
            return pollSubscription.DisposeWith(_subscriptions);
        }

        public IObservable<int[]> GetAndObserveConfigurations()
        {
            // Null arrays, from a REST error or a failed fetch, pass through Safe and come out
            // here as an empty id list rather than null.
            return _ldapConfigurationsSubject.Select(configs => configs.Safe().Select(c => c.ActiveDirectoryId).ToArray());
        }

        public IObservable<LdapConfiguration> GetAndObserveConfiguration(int activeDirectoryId)
        {
            // Emits null when the id is absent or no configurations are loaded, and emits again on
            // every publish even if that entry is unchanged.
            return _ldapConfigurationsSubject.Select(configs => configs.Safe().FirstOrDefault(c => c.ActiveDirectoryId == activeDirectoryId));
        }

        public Task<LdapConfiguration> GetConfiguration(CancellationToken ct, int activeDirectoryId)
        {
            // Completes with the replayed current value if one has been published, and otherwise
            // waits for the first publish.
            return GetAndObserveConfiguration(activeDirectoryId).FirstAsync(ct);
        }

        public IObservable<LdapConfiguration> ObserveConfiguration(int activeDirectoryId)
        {
            // Skipping one value drops the replayed current configuration, so subscribers see only
            // later publishes.
            return GetAndObserveConfiguration(activeDirectoryId).Skip(1);
        }

        private async Task<LdapConfiguration[]> GetSynchroInfos(CancellationToken ct)
        {
            try
            {
                var identity = await _authService.GetIdentity(ct);
                var configurations = await _ldapService.GetLdapConfigurations(ct);
                foreach (var conf in configurations)
                {
                    try
                    {
                        // The login name of the current identity is the decryption key, so a
                        // change of identity can make stored passwords undecryptable.
                        conf.DecryptedLdapPassword = EncryptionHelper.Decrypt(conf.LdapPassword, identity.LoginName);
                    }
                    catch (Exception ex)
                    {
                        // A failed decryption is logged, and that entry is then dropped by the
                        // filter below instead of ending the whole load.
                        conf.DecryptedLdapPassword = null;
                        Logging.Instance.LogException(ex, "Could not decrypt password for active directory {0}", conf.ActiveDirectoryId);
                    }
                }
                // Only entries with a non-empty decrypted password are kept. For example, three
                // configurations with one failed decryption yield two.
                return configurations.Where(configuration => !configuration.DecryptedLdapPassword.IsNullOrEmpty()).ToArray();
            }
            catch (Exception exception)
            {
                Logging.Instance.LogException(exception, "An error occurred while fetching Ldap configurations.");
                // Any failure in the identity or configuration call publishes null, which readers
                // treat the same as having no configurations.
                return null;
            }
        }

        public void Dispose()
        {
            _isInitialized = false;
            // This also disposes the replay subject, which was registered in _subscriptions in the
            // constructor.
            _subscriptions.Dispose();
        }
    }
}
