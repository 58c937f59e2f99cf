using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive.Disposables;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ApplicationFramework;
using Renvenor.Entrapass.Ldap.Interop;
using Renvenor.Entrapass.Ldap.SystemTray;
using Renvenor.Entrapass.Ldap.SystemTray.Business.Notifications;
using Renvenor.Entrapass.Ldap.SystemTray.ViewModels;
using Unity;

namespace Renvenor.Tests.LdapTray
{
    /// <summary>
    /// The tray program in the application domain of its settings, joined as SysTrayBootstrapper.Start
    /// joins it (registrations, logging, services), with MainViewModel as MainWindow takes it from the
    /// container. Only the WPF application's resources and window are left out: WPF doesn't run under Mono.
    /// </summary>
    public sealed class TrayProgram : MarshalByRefObject, IDisposable
    {
        private readonly SysTrayBootstrapper _bootstrapper = new SysTrayBootstrapper();
        private readonly UnityContainer _container;
        private readonly MainViewModel _viewModel;
        private readonly ConcurrentQueue<string> _log = new ConcurrentQueue<string>();

        public TrayProgram()
        {
            _container = (UnityContainer)Field(_bootstrapper, "_container");
            var subscriptions = (CompositeDisposable)Field(_bootstrapper, "_servicesSubscriptions");
            foreach (var step in new[] { "RegisterPresentation", "RegisterLoggingServices", "RegisterServices" })
            {
                Call(_bootstrapper, step, _container);
            }

            _container.Resolve<ILoggingService>().ObserveLogs().Subscribe(entry => _log.Enqueue(entry.GetMessage()));
            foreach (var step in new[] { "InitializeLoggingComponents", "InitializeServices" })
            {
                ((Task)Call(_bootstrapper, step, CancellationToken.None, _container, subscriptions)).Wait();
            }

            _viewModel = _container.Resolve<MainViewModel>();
        }

        public NotificationState? State => _viewModel.CurrentNotification?.State;

        /// <summary>
        /// A notification of the service, as WCF hands it to the callback of the tray's connection.
        /// </summary>
        public void Notify(NotificationState state)
        {
            var provider = _container.Resolve<INotificationProvider>();
            TrayHost.WaitFor(() => Field(provider, "_callback") != null, "the listener to start");
            ((INotificationCallback)Field(provider, "_callback")).NotifySynchroStatusToMyClients(
                new NotificationStatus { State = state, TimestampUtc = DateTime.UtcNow });
        }

        public bool IsEnabled(string menuItem) => Command(menuItem).CanExecute(null);

        public void Click(string menuItem) => Command(menuItem).Execute(null);

        /// <summary>
        /// What the service controller helper calls back once the service has stopped or started.
        /// </summary>
        public void ServiceStopped() => Call(_viewModel, "StopListener");

        public void ServiceStarted() => Call(_viewModel, "StartListener");

        public int Logged(string text) => _log.Count(message => message.Contains(text));

        public string[] About()
        {
            var about = _container.Resolve<AboutViewModel>();
            return new[] { about.Title, about.Copyright };
        }

        private ICommand Command(string menuItem) => _viewModel.MenuItems.Single(item => item.Name == menuItem).Command;

        private static object Field(object instance, string name) =>
            instance.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(instance);

        private static object Call(object instance, string name, params object[] arguments) =>
            instance.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(instance, arguments);

        public override object InitializeLifetimeService() => null;

        public void Dispose()
        {
            _viewModel.Dispose();
            _bootstrapper.Stop();
        }
    }
}
