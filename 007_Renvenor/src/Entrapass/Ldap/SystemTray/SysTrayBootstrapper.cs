/*
 * Sets up and tears down the system tray application around one Unity container. Start registers
 * view models, logging and business services, then publishes the container as a service locator in
 * the WPF application resources. It then schedules asynchronous work that initializes logging,
 * then the notification and system-info state services, and only afterwards shows the main window.
 * Each Initialize call and the scheduled work itself go into one shared CompositeDisposable, which
 * Stop disposes to end them together.
 */
using System;
using System.IO;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ApplicationFramework;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using ApplicationFramework.Services;
using ApplicationFramework.Web;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Unity.ServiceLocation;
using Renvenor.Entrapass.Ldap.SystemTray.Business.Notifications;
using Renvenor.Entrapass.Ldap.Business.Services;
using Renvenor.Entrapass.Ldap.Configuration;
using Renvenor.Entrapass.Ldap.SystemTray.Business;
using Renvenor.Entrapass.Ldap.SystemTray.ViewModels;
using Renvenor.Entrapass.SmartService;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.Reactive;
using System.Windows.Controls;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Ldap.SystemTray
{
  public class SysTrayBootstrapper
  {
    private readonly UnityContainer _container;
    private readonly  CompositeDisposable  _servicesSubscriptions;

    /// <summary>
    /// The container and the shared subscription bag are created once per bootstrapper, and Start
    /// and Stop both depend on them.
    /// </summary>
    public SysTrayBootstrapper()
    {
      _container = new UnityContainer();
      _servicesSubscriptions = new CompositeDisposable();
    }

    /// <summary>
    /// Registration happens synchronously, before any asynchronous initialization, so every type is
    /// already mapped when the scheduled work resolves it.
    /// </summary>
    public void Start()
    {
      // Prepare
      RegisterPresentation(_container);
      RegisterLoggingServices(_container);
      RegisterServices(_container); //Register Multiton objects here

      //services
      Application.Current.Resources.Add("ServiceLocator", new UnityServiceLocator(_container));            

      // The disposable returned by ScheduleAsync is added to the shared bag, so Stop also cancels
      // this pending work through its token. The main window appears only after both
      // initialization awaits have completed.
      Scheduler.CurrentThread.ScheduleAsync(async (_, ct) =>
      {
        await InitializeLoggingComponents(ct, _container, _servicesSubscriptions);

        await InitializeServices(ct, _container, _servicesSubscriptions); //Start all services defined as multiton objects
        StartAppNavigation();

      }).DisposeWith(_servicesSubscriptions);
    }

    /// <summary>
    /// Returns early on repeat calls. After disposal the bag cannot be reused, so a stopped
    /// bootstrapper is not meant to be started again.
    /// </summary>
    public void Stop()
    {
      // Cleanup
      if (_servicesSubscriptions == null || _servicesSubscriptions.IsDisposed) return;

      _servicesSubscriptions.Dispose();
    }

    private async Task InitializeLoggingComponents(CancellationToken ct, UnityContainer container, CompositeDisposable servicesSubscriptions)
    {
      await container.Initialize<Logging>(servicesSubscriptions);
    }

    private async Task InitializeServices(CancellationToken ct, UnityContainer container,  CompositeDisposable servicesSubscriptions)
    {
      await container.Initialize<INotificationProvider>(servicesSubscriptions);      
      await container.Initialize<IStateService<EntrapassSystemInfo>>(servicesSubscriptions);
    }

    private static async Task InitDevelopperLogs(UnityContainer container, CompositeDisposable servicesSubscriptions)
    {
      await container.Initialize<ILogger>("DevelopperFileLogger", servicesSubscriptions);

      await container.Initialize<IGenericLoggingWatcher>("DevelopperFileLogger", servicesSubscriptions);

      await container.Initialize<IGenericLoggingWatcher>("DevelopperOutputLogger", servicesSubscriptions);
    }

    private void RegisterLoggingServices(UnityContainer container)
    {
      // ContainerControlledLifetimeManager makes each registration a single instance per
      // container, so every resolve returns the same LoggingService and Logging.
      container.RegisterType<ILoggingService, LoggingService>(new ContainerControlledLifetimeManager());

      container.RegisterType<Logging>(new ContainerControlledLifetimeManager());
    }

    private static void RegisterDevelopperLogs(UnityContainer container)
    {
      var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), @"SysTrayDevLogs.txt");

      // The named registrations pair each logger with a watcher of the same name. Each factory
      // resolves the shared ILoggingService and the logger registered under that name.
      container.RegisterType<ILogger, DevelopperFileLogger>("DevelopperFileLogger",
        new ContainerControlledLifetimeManager(),
        new InjectionConstructor(filePath));

      container.RegisterType<ILogger, DevelopperOutputLogger>("DevelopperOutputLogger",
        new ContainerControlledLifetimeManager());

      container.RegisterType<IGenericLoggingWatcher>("DevelopperFileLogger",
        new ContainerControlledLifetimeManager(),
        new InjectionFactory(c => new GenericLoggingWatcher(c.Resolve<ILoggingService>(), c.Resolve<ILogger>("DevelopperFileLogger"))));

      container.RegisterType<IGenericLoggingWatcher>("DevelopperOutputLogger",
        new ContainerControlledLifetimeManager(),
        new InjectionFactory(c => new GenericLoggingWatcher(c.Resolve<ILoggingService>(), c.Resolve<ILogger>("DevelopperOutputLogger"))));
    }

    private void RegisterServices(UnityContainer container)
    {
      //Define container multiton object per view model here
      container.RegisterType<IAppConfigService, WindowsServiceConfigurationProvider>();
       container.RegisterType<IStateService<EntrapassSystemInfo>, EntrapassSystemInfoStateService>(
        new ContainerControlledLifetimeManager());

      container.RegisterType<IQueryStatusWatcher, QueryStatusService>(new ContainerControlledLifetimeManager());
      // The factory resolves IQueryStatusWatcher, so both interfaces yield the same singleton
      // QueryStatusService. Status pushed through one interface is therefore seen through the
      // other.
      container.RegisterType<IQueryStatusPusher>(
        new ContainerControlledLifetimeManager(),
        new InjectionFactory(c => c.Resolve<IQueryStatusWatcher>()));

      Renvenor.Entrapass.SmartService.Module.Init(container);
      // The SmartService timeout setting is applied right after that module has registered its
      // types.
      SmartServiceConfig.SetIntervalToTimeout(TimeSpan.FromSeconds(20));

      Renvenor.Entrapass.Ldap.SystemTray.Business.Module.Init(container);

      Renvenor.Entrapass.Business.Module.Init(container, c => 60);

      // The REST API config path is read through IAppConfigService only when the delegate runs,
      // not at registration time.
      Renvenor.Entrapass.Ldap.Business.Module.Init(container, c => c.Resolve<IAppConfigService>().Get(ConfigurationKeys.RestApiConfigFile), c => string.Empty);

    }

    private void RegisterPresentation(UnityContainer container)
    {
      //mapping
      container.RegisterType<AboutViewModel>();
      container.RegisterType<MainViewModel>();
    }

    private void StartAppNavigation()
    {     
      // The window is created on the scheduling thread after the service initialization has
      // finished.
      var mainWindow = new MainWindow();
      mainWindow.Show();
    }
  }
}
