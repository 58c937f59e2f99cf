/*
 * Backs the tray menu with seven commands and exposes the latest synchronization status. It drives
 * both from the notification provider's status stream. The Start, Stop, Restart and Sync NOW
 * commands are enabled or disabled according to each status's State. Listener start and stop,
 * forced notifications and log-folder lookup run asynchronously on the default scheduler. Their
 * disposables, along with the commands and the status subscription, are collected in
 * Subscriptions, so disposing the view model cancels them. Service control goes through
 * EntrapassServiceControllerHelper, which is given the listener start and stop methods as
 * callbacks.
 */
using System;
using System.Diagnostics;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using CommonServiceLocator;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Interop;
using Renvenor.Entrapass.Ldap.SystemTray.Business.Notifications;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Logs;
using Renvenor.Entrapass.Ldap.SystemTray.Controls;
using Renvenor.Entrapass.Ldap.SystemTray.Extensions;
using Renvenor.Entrapass.Ldap.SystemTray.Interop;
using Renvenor.Entrapass.Ldap.SystemTray.Pages;

namespace Renvenor.Entrapass.Ldap.SystemTray.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        private readonly INotificationProvider _notificationProvider;
        private readonly IRegistryService _registryService;
        private readonly ApplicationFramework.IStateService<EntrapassSystemInfo> _serverInfoService;
        private NotificationStatus _currentNotification;
        private ContextMenuItem[] _menuItems;

        public ICommand StartCommand { get; private set; }
        public ICommand StopCommand { get; private set; }
        public ICommand RestartCommand { get; private set; }
        public ICommand SyncNowCommand { get; private set; }
        public ICommand ViewLogCommand { get; private set; }
        public ICommand AboutCommand { get; private set; }
        public ICommand ExitCommand { get; private set; }

        public MainViewModel(INotificationProvider notificationProvider, ApplicationFramework.IStateService<EntrapassSystemInfo> serverInfoService, IRegistryService registryService)
        {
            _notificationProvider = notificationProvider;
            _serverInfoService = serverInfoService;
            _registryService = registryService;
            CreateMenuItems();
            // Each status from the provider replaces CurrentNotification, which raises
            // PropertyChanged for the window.
            notificationProvider.ObserveSynchronizationStatus().Subscribe(status => { CurrentNotification = status; }).DisposeWith(Subscriptions);

            // The listener is started as soon as the view model is built, before any menu command
            // is used.
            StartListener();
        }

        private void StartListener()
        {
            // With Rx ScheduleAsync, disposing the returned handle cancels ct. Each call adds a
            // new handle to Subscriptions.
            Scheduler.Default.ScheduleAsync((sheduler, ct) => _notificationProvider.StartListener(ct)).DisposeWith(Subscriptions);
        }

        private void StopListener()
        {
            Scheduler.Default.ScheduleAsync((sheduler, ct) => _notificationProvider.StopListener(ct)).DisposeWith(Subscriptions);
        }

        public NotificationStatus CurrentNotification
        {
            get { return _currentNotification; }
            set
            {
                // PropertyChanged is raised only when the new value differs by !=.
                if (_currentNotification != value)
                {
                    _currentNotification = value;
                    NotifyPropertyChanged(() => CurrentNotification);
                }
            }
        }

        public ContextMenuItem[] MenuItems
        {
            get { return _menuItems; }
            set
            {
                if (_menuItems != value)
                {
                    _menuItems = value;
                    NotifyPropertyChanged(() => MenuItems);
                }
            }
        }

        private IObservable<bool> ObserveCommandEnability(Func<NotificationStatus, bool> predicate)
        {
            // StartWith(true) keeps a command enabled until the first status arrives. Each call
            // subscribes to the status stream again.
            return _notificationProvider.ObserveSynchronizationStatus().Select(predicate).StartWith(true);
        }

        private void CreateMenuItems()
        {
            // Only Start, Stop, Restart and Sync NOW get an enablement stream. View LOG, About and
            // Exit are built without one.
            StartCommand = new ApplicationFramework.Commands.ActionCommand(Start, () => ObserveCommandEnability(notif => IsStartEnabled(notif.State))).DisposeWith(Subscriptions);
            StopCommand = new ApplicationFramework.Commands.ActionCommand(Stop, () => ObserveCommandEnability(notif => IsStopEnabled(notif.State))).DisposeWith(Subscriptions);
            RestartCommand = new ApplicationFramework.Commands.ActionCommand(Restart, () => ObserveCommandEnability(notif => IsRestartEnabled(notif.State))).DisposeWith(Subscriptions);
            SyncNowCommand = new ApplicationFramework.Commands.ActionCommand(SynchNow, () => ObserveCommandEnability(notif => IsSyncNowEnabled(notif.State))).DisposeWith(Subscriptions);
            ViewLogCommand = new ApplicationFramework.Commands.ActionCommand(ViewLog).DisposeWith(Subscriptions);
            AboutCommand = new ApplicationFramework.Commands.ActionCommand(About).DisposeWith(Subscriptions);
            ExitCommand = new ApplicationFramework.Commands.ActionCommand(Exit).DisposeWith(Subscriptions);

            MenuItems = new[]
            {
                new ContextMenuItem("Start", StartCommand), new ContextMenuItem("Stop", StopCommand), new ContextMenuItem("Restart", RestartCommand), new ContextMenuItem("Sync NOW", SyncNowCommand),
                new ContextMenuItem("View LOG", ViewLogCommand), new ContextMenuItem("About", AboutCommand), new ContextMenuItem("Exit", ExitCommand)
            };
        }

        private bool IsSyncNowEnabled(NotificationState newState)
        {
            // Sync NOW is allowed only while the state is Active, Idle or Heartbeat. Every other
            // state returns false.
            switch (newState)
            {
                case NotificationState.Active:
                case NotificationState.Idle:
                case NotificationState.Heartbeat:
                    return true;
            }
            return false;
        }

        private bool IsStartEnabled(NotificationState newState)
        {
            switch (newState)
            {
                // Start is enabled only for ListenerStopped and ConnectionLost. For example,
                // ConnectionLost enables Start and disables Stop and Restart, while Active does
                // the reverse.
                case NotificationState.ListenerStopped:
                case NotificationState.ConnectionLost:
                    return true;
                case NotificationState.Heartbeat:
                case NotificationState.Unknown:
                default:
                    return false;
            }
        }

        private bool IsStopEnabled(NotificationState newState)
        {
            // Stop and Restart are exact complements of Start, so exactly one side of the menu is
            // enabled for any state.
            return !IsStartEnabled(newState);
        }

        private bool IsRestartEnabled(NotificationState newState)
        {
            return !IsStartEnabled(newState);
        }

        private void Start()
        {
            // StartListener is passed to the helper as a callback, together with the service
            // start.
            EntrapassServiceControllerHelper.StartService(StartListener);
        }

        private void Stop()
        {
            EntrapassServiceControllerHelper.StopService(StopListener);
        }

        private void Restart()
        {
            // Both listener callbacks are passed, StopListener first and StartListener second.
            EntrapassServiceControllerHelper.RestartService(StopListener, StartListener);
        }

        private void SynchNow()
        {
            Logging.Instance.LogInformation(RenvenorLogCategory.OpenUI, "SynchNow called");
            // Asks the provider on a background scheduler to force a notification, and the result
            // arrives through the status stream.
            Scheduler.Default.ScheduleAsync((sheduler, ct) => _notificationProvider.ForceNotification(ct)).DisposeWith(Subscriptions);
        }

        private void ViewLog()
        {
            Scheduler.Default.ScheduleAsync(async (schduler, ct) =>
            {
                // The folder is resolved asynchronously before Explorer is launched with it as its
                // argument.
                var folderPath = await PrepareLogFolderPath(ct);
                Process.Start("explorer.exe", folderPath);
            }).DisposeWith(Subscriptions);
        }

        private async Task<string> PrepareLogFolderPath(CancellationToken ct)
        {
            // The system type from the server state chooses which registry log path is read.
            var info = await _serverInfoService.GetState(ct);
            var newfolderPath = _registryService.GetLogFolderPath(info.SystemType);
            if (newfolderPath == null)
            {
                // Explorer is never opened with a null path, because a missing registry value
                // stops the method here.
                throw new ArgumentNullException("The folder path does not exist");
            }
            return newfolderPath;
        }

        private void About()
        {
            // The About view model is resolved from the service locator. The page is shown
            // modeless, and the view model is disposed when the page closes.
            var aboutViewModel = Application.Current.ServiceLocator().GetInstance<AboutViewModel>();
            var page = new About { DataContext = aboutViewModel };
            page.Show();
            page.Closed += (sender, args) => { aboutViewModel.Dispose(); };
        }

        private void Exit()
        {
            // Shutdown raises the application's exit, which reaches App.OnExit and stops the
            // bootstrapper.
            Application.Current.Shutdown();
        }
    }
}
