/*
 * Runs the service's start and stop. Start builds a Unity container, registers the logging and
 * business services, then on the default Rx scheduler initializes them in a fixed order and starts
 * the LDAP synchronization schedules. If registration or initialization fails, the error is
 * logged; five seconds later the subscriptions and container are disposed and the whole start runs
 * again with a fresh container. The scheduled startup and the Initialize calls share one
 * CompositeDisposable, so disposing it cancels a startup still in progress. Stop raises the
 * stopped state, tears down the subscriptions and the retry timer, then logs out on a foreground
 * thread so the process outlives the logout call.
 */
using System;
using System.IO;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.EnterpriseLibrary;
using ApplicationFramework.Entity;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using ApplicationFramework.Serialization;
using ApplicationFramework.Services;
using ApplicationFramework.Web;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Business.Services;
using Renvenor.Entrapass.Client.ActiveDirectory;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Logs;
using Renvenor.Entrapass.Ldap.Business;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Models;
using Renvenor.Entrapass.Ldap.Business.Services;
using Renvenor.Entrapass.Ldap.Configuration;
using Renvenor.Entrapass.Ldap.Interop;
using Renvenor.Entrapass.SmartService;

namespace Renvenor.Entrapass.Ldap.WinService.Core
{
    /// <summary>
    /// Holds one container per start attempt; Stop does nothing until a Start has created the
    /// subscription set.
    /// </summary>
    public class ServiceCoreBootstrapper 
    {
        /// <summary>
        /// Stays fixed for the life of the object and is handed to the LDAP business module on
        /// every registration, retries included.
        /// </summary>
        readonly string _lastSyncFilePath;

        public ServiceCoreBootstrapper(string lastSyncFilePath)
        {
            _lastSyncFilePath = lastSyncFilePath;
            // Created once here rather than in Start, so the retry holder survives the per-attempt
            // teardown in RetryStart and Stop can still dispose it.
            _fullRetryDisposable = new System.Reactive.Disposables.SerialDisposable();
        }
        
        private readonly System.Reactive.Disposables.SerialDisposable _fullRetryDisposable;
        /// <summary>
        /// Both of these are replaced on every call to Start, after RetryStart has disposed the
        /// previous pair.
        /// </summary>
        private UnityContainer _container;
        private System.Reactive.Disposables.CompositeDisposable _servicesSubscriptions;


        public void Start()
        {
            _container = new UnityContainer();
            _servicesSubscriptions = new System.Reactive.Disposables.CompositeDisposable();
            try
            {
                RegisterLoggingServices(_container);
                // Resolved here so the catch below has Logging.Instance to report through.
                _container.Resolve<Logging>();
                RegisterServices(_container);
                // Initialization runs asynchronously, so Start returns at once; the disposable
                // from ScheduleAsync joins _servicesSubscriptions, and disposing that set cancels
                // ct for the three awaited steps.
                System.Reactive.Concurrency.Scheduler.Default.ScheduleAsync(
                    async (_, ct) =>
                    {
                        try
                        {
                            // The steps run in sequence: logging components first so later steps
                            // can log, then services, then the schedules.
                            await InitializeLoggingComponents(ct, _container, _servicesSubscriptions);
                            await InitializeServices(ct, _container, _servicesSubscriptions);
                            await StartServices(ct,_container, _servicesSubscriptions);
                        }
                        catch (Exception e)
                        {
                            Logging.Instance.LogException(ApplicationFrameworkLogCategory.ApplicationError, e, "Error during services Initialization. Rescheduling start services...");
                            // Same recovery as a registration failure: wait five seconds, then
                            // rebuild everything in a new container.
                            ScheduleNextRestart();
                        }
                    })
                    .DisposeWith(_servicesSubscriptions);
            }
            catch (Exception e)
            {
                Logging.Instance.LogException(ApplicationFrameworkLogCategory.ApplicationError, e, "Error during services Registrations. Rescheduling start services...");
                ScheduleNextRestart(); 
            }
        }

        private void ScheduleNextRestart()
        {

            // One-shot five-second timer; its subscription is tied to _fullRetryDisposable, which
            // Stop disposes.
            System.Reactive.Linq.Observable.Timer(TimeSpan.FromSeconds(5))
                .ObserveOn(System.Reactive.Concurrency.Scheduler.Default)
                .Subscribe(l => RetryStart())
                .DisposeWith(_fullRetryDisposable);
        }

        private void RetryStart()
        {
            try
            {
                // Teardown errors are swallowed so a half-built container from the failed attempt
                // cannot keep the retry from reaching Start.
                _servicesSubscriptions.Dispose();
                _container.Dispose();
            }
            catch (Exception)
            {

            }
            // Start makes a new container and subscription set, so each attempt registers
            // everything from scratch; nothing counts attempts, so a start that keeps failing is
            // retried every five seconds without end.
            Start();
        }

        public void Stop()
        {
            // Null means Start never ran; a disposed set means Stop already ran, so repeated calls
            // do nothing.
            if (_servicesSubscriptions == null || _servicesSubscriptions.IsDisposed)
                return;

            // The stopped notification is raised while the container and its services are still
            // live, before the subscriptions are disposed.
            var serviceStateNotifier = _container.Resolve<IServiceStateNotifier>();
            serviceStateNotifier.RaiseServiceStopped();
            // Disposing the set cancels, through its token, any startup still in progress.
            _servicesSubscriptions.Dispose();
            _fullRetryDisposable.Dispose();

            // A foreground thread keeps the process from exiting until Logout returns, while Stop
            // itself returns without waiting; Logout resolves from _container, which Stop does not
            // dispose.
            Thread t = new Thread(Logout)
            {
                IsBackground = false
            };
            t.Start();
        }

        private void Logout()
        {
            // The pool thread stops being foreground at the logout's first await, so this
            // foreground thread waits until the call has returned.
            var loggedOut = new ManualResetEventSlim();
            // The disposable returned here is not kept, so nothing in this class cancels the ct
            // passed to the logout.
            System.Reactive.Concurrency.Scheduler.Default.ScheduleAsync(
                   async (scheduler, ct) =>
                   {
                    System.Threading.Thread.CurrentThread.IsBackground = false;
                       var authService = _container.Resolve<IAuthenticationService<EntrapassLdapIdentity>>();
                       try
                       {
                           await authService.Logout(ct);
                       }
                       finally
                       {
                           // Set in finally so the waiting thread is released whether the logout
                           // call completes or throws.
                           loggedOut.Set();
                       }
                   });
            loggedOut.Wait();
        }


        async Task InitializeLoggingComponents(CancellationToken ct, UnityContainer container, System.Reactive.Disposables.CompositeDisposable servicesSubscriptions)
        {            
            // Logging is initialized first; the string names below select the named registrations
            // made in RegisterLoggingServices, so renaming one there means renaming it here.
            await container.Initialize<Logging>(servicesSubscriptions);

            await container.Initialize<ILogger>("DevelopperFileLogger", servicesSubscriptions);
            await container.Initialize<IGenericLoggingWatcher>("DevelopperFileLogger", servicesSubscriptions);
            await container.Initialize<IGenericLoggingWatcher>("DevelopperOutputLogger", servicesSubscriptions);

            await container.Initialize<INotificationWatcher>(servicesSubscriptions);

            await container.Initialize<ICloudLoggingWatcher>("LogEventLogger", servicesSubscriptions);
            await container.Initialize<ICloudLoggingWatcher>("LdapInformationsLogger", servicesSubscriptions);

            await container.Initialize<IStateService<EntrapassSystemInfo>>(servicesSubscriptions);

            await container.Initialize<IFileLoggingConfigurationService>(servicesSubscriptions);
            await container.Initialize<ILogger>("EnterpriseLibraryLogger", servicesSubscriptions);

            await container.Initialize<IFileLoggingWatcher>("EnterpriseLibraryLogger", servicesSubscriptions);
        }

        async Task InitializeServices(CancellationToken ct, UnityContainer container, System.Reactive.Disposables.CompositeDisposable servicesSubscriptions)
        {
            // Interop, configuration, commands and sync history are initialized in this order,
            // before the login hooks are attached.
            await container.Initialize<Renvenor.Entrapass.Ldap.Interop.IEntrapassLdapInteropService>(servicesSubscriptions);
            await container.Initialize<ILdapConfigurationService>(servicesSubscriptions);
            await container.Initialize<ILdapCommandsService>(servicesSubscriptions);
            await container.Initialize<IInMemoryLdapSyncHistoryService>(servicesSubscriptions);

            // After each login the events listener starts with the session key from the login
            // result, and after logout it stops; the listener is resolved from the container on
            // each call.
            var loginService = container.Resolve<ILoginService>()
                .RegisterAfterLoginAction(op =>
                {
                    container.Resolve<IEventsWatcher>().StartEventsListener(op.AccountSettings.SessionKey);
                })
                .RegisterAfterLogoutAction(() =>
                {
                    container.Resolve<IEventsWatcher>().StopListener();
                });

            // A second pair of actions on the same login service only writes the connected and
            // disconnected messages to the log.
            loginService.RegisterAfterLoginAction(op =>
                {
                    Renvenor.Entrapass.Business.Extensions.LoggingServiceExtentions.LogInformation(Logging.Instance,
                        RenvenorLogCategory.SmartService, "SmartService Connected");
                })
                .RegisterAfterLogoutAction(() =>
                {
                    Renvenor.Entrapass.Business.Extensions.LoggingServiceExtentions.LogInformation(Logging.Instance,
                        RenvenorLogCategory.SmartService, "SmartService Disconnected");
                });

            // Each listener error makes the authentication service invalidate its identity; errors
            // raised in this pipeline are logged with the message given below.
            container.Resolve<IEventsWatcher>().ObserveListenerError
                .SelectManyDisposePrevious(async (c, token) =>
                {
                    var authService = container.Resolve<IAuthenticationService<EntrapassLdapIdentity>>();
                    await authService.InvalidateIdentity(token);
                })
                .SubscribeWithErrorLog(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.ApplicationError,
                    "Error in events watcher");
        }

        void RegisterLoggingServices(UnityContainer container)
        {
            // ContainerControlledLifetimeManager gives one instance per container for every
            // registration here, so each restart gets new loggers and watchers.
            container.RegisterType<ILoggingService, EmptyLoggingService>(new ContainerControlledLifetimeManager());
            container.RegisterType<Logging>(new ContainerControlledLifetimeManager());

            // Environment.GetFolderPath resolves the Desktop of the account the service runs
            // under.
            string operatorLogPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "ServiceDevLogs.txt");
            container.RegisterType<ILogger, DevelopperFileLogger>("DevelopperFileLogger", new ContainerControlledLifetimeManager(), new InjectionConstructor(operatorLogPath));
            container.RegisterType<ILogger, DevelopperOutputLogger>("DevelopperOutputLogger", new ContainerControlledLifetimeManager());
            container.RegisterType<ILogger, EnterpriseLibraryFileLogger>("EnterpriseLibraryLogger", new ContainerControlledLifetimeManager());

            // Each watcher is built by a factory that pairs the shared ILoggingService with the
            // ILogger of the same name; this one uses OperatorFileLoggingWatcher, the next two the
            // generic watcher.
            container.RegisterType<IFileLoggingWatcher>("EnterpriseLibraryLogger", new ContainerControlledLifetimeManager(), new InjectionFactory((c) => new Renvenor.Entrapass.Ldap.Business.Services.OperatorFileLoggingWatcher(c.Resolve<ILoggingService>(), c.Resolve<ILogger>("EnterpriseLibraryLogger"))));
            container.RegisterType<IGenericLoggingWatcher>("DevelopperFileLogger", new ContainerControlledLifetimeManager(), new InjectionFactory((c) => new ApplicationFramework.Logging.GenericLoggingWatcher(c.Resolve<ILoggingService>(), c.Resolve<ILogger>("DevelopperFileLogger"))));
            container.RegisterType<IGenericLoggingWatcher>("DevelopperOutputLogger", new ContainerControlledLifetimeManager(), new InjectionFactory((c) => new ApplicationFramework.Logging.GenericLoggingWatcher(c.Resolve<ILoggingService>(), c.Resolve<ILogger>("DevelopperOutputLogger"))));
            // Two separate cloud watchers, under the names that InitializeLoggingComponents asks
            // for.
            container.RegisterType<ICloudLoggingWatcher, Renvenor.Entrapass.Ldap.Business.Services.CloudLoggingWatcher>("LogEventLogger", new ContainerControlledLifetimeManager());
            container.RegisterType<ICloudLoggingWatcher, Renvenor.Entrapass.Ldap.Business.Services.LdapSyncOverviewWatcher>("LdapInformationsLogger", new ContainerControlledLifetimeManager());
        }

        void RegisterServices(UnityContainer container)
        {
            container.RegisterType<IAppConfigService, Renvenor.Entrapass.Ldap.Configuration.WindowsServiceConfigurationProvider>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISerializer, ApplicationFramework.Serialization.JsonSerializer>(new ContainerControlledLifetimeManager());
            container.RegisterType<IQueryStatusWatcher, QueryStatusService>(new ContainerControlledLifetimeManager());
            // The pusher factory resolves the watcher registration, so both interfaces share the
            // single QueryStatusService instance in each container.
            container.RegisterType<IQueryStatusPusher>(new ContainerControlledLifetimeManager(), new InjectionFactory((c) => c.Resolve<IQueryStatusWatcher>()));


            Renvenor.Entrapass.Client.ActiveDirectory.Module.Init(container);
            Renvenor.Entrapass.SmartService.Module.Init(container);
            // The twenty-second value is set on the SmartService configuration before the business
            // modules below are initialized.
            Renvenor.Entrapass.SmartService.SmartServiceConfig.SetIntervalToTimeout(TimeSpan.FromSeconds(20));
            // The events pulling interval is read from configuration when the delegate runs and
            // converted by ToInteger with 60 as the second argument; a setting of "30" gives 30.
            Renvenor.Entrapass.Business.Module.Init(container, (c) => ApplicationFramework.Extensions.StringExtensions.ToInteger(c.Resolve<ApplicationFramework.IAppConfigService>().Get(Renvenor.Entrapass.Ldap.Configuration.ConfigurationKeys.EventsPullingIntervalInSeconds), 60));
            // Both values are supplied as delegates over the container; the last-sync path is the
            // one passed to the constructor.
            Renvenor.Entrapass.Ldap.Business.Module.Init(container, (c) => c.Resolve<ApplicationFramework.IAppConfigService>().Get(Renvenor.Entrapass.Ldap.Configuration.ConfigurationKeys.RestApiConfigFile), (c) => _lastSyncFilePath);
            // In Unity a later registration of the same type replaces an earlier one, so this
            // binding holds even if a module call above registered the interface.
            container.RegisterType(typeof(Renvenor.Entrapass.Ldap.Interop.IEntrapassLdapInteropService), typeof(Renvenor.Entrapass.Ldap.Interop.EntrapassLdapInteropService), new ContainerControlledLifetimeManager());


            // The state notifier is the interop service itself, so RaiseServiceStarted and
            // RaiseServiceStopped both reach that singleton.
            container.RegisterType<IServiceStateNotifier>(new ContainerControlledLifetimeManager(), new InjectionFactory((c) => c.Resolve<Renvenor.Entrapass.Ldap.Interop.IEntrapassLdapInteropService>()));
            container.RegisterType<IStateService<EntrapassSystemInfo>, EntrapassSystemInfoStateService>(new ContainerControlledLifetimeManager());
            container.RegisterType<INotificationWatcher, Renvenor.Entrapass.Ldap.Business.Services.NotificationWatcher>(new ContainerControlledLifetimeManager());
        }

        async Task StartServices(CancellationToken ct, UnityContainer container, System.Reactive.Disposables.CompositeDisposable servicesSubscriptions)
        {
            // Resolved before the delay, so a failure to build the synchronization service
            // surfaces at once.
            var synchronizationService = container.Resolve<ILdapSynchronizationService>();

            // This is an awaited delay before the schedules start, and cancelling the token ends
            // it without starting them.
            await Task.Delay(TimeSpan.FromSeconds(5), ct);

            synchronizationService.StartSchedules(true);

            // Started is raised only after the schedules are started; if the delay is cancelled,
            // it throws instead, and the inner catch in Start logs that before scheduling a retry.
            container.Resolve<IServiceStateNotifier>().RaiseServiceStarted();
        }
    }
}
