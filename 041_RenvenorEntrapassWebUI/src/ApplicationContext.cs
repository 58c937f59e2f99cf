using GoogleAnalytics;
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.Business.Services;
using Renvenor.Entrapass.Web.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Renvenor.Entrapass.Web.Server.Business.Models;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Enrollments;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.PlatformDependent;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;
using Nevron.Nov.ComponentModel;
using System.Collections.Generic;
using System.Timers;
using System.Net.Http;
using Nevron.Nov.Host.Wpf;
using Nevron.Nov.UI;
namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// Holds the state of the current Web application
    /// </summary>
    public sealed class ApplicationContext
    {
        #region Properties private

        /// <summary>
        /// Stays false until the first successful check in CheckSaltoPPDEnabled.
        /// </summary>
        private bool isSalto = false;

        private System.Timers.Timer refreshDeviceStates;

        private SlatoPPDNotify saltoPPD;
        /// <summary>
        /// The display models of the components (for converting IDs to names and for providing icons in each state)
        /// </summary>
        private readonly ConcurrentDictionary<ComponentType, ComponentDescriptionModel> componentDescriptions = new ConcurrentDictionary<ComponentType, ComponentDescriptionModel>();

        #endregion

        public OperatorDockPanelViewModel OperatorDockPanelViewModel { get; private set; } = new OperatorDockPanelViewModel();

        public EnrollmentIndicatorViewModel EnrollmentIndicatorViewModel { get; private set; } = new EnrollmentIndicatorViewModel();

        public EventsViewModel EventsViewModel { get; private set; } = new EventsViewModel();

        /// <summary>
        /// Creates new component and initializes it
        /// </summary>
        private ApplicationContext()
        {
            // Services must be configured before any getter below resolves from Config.Services.
            // Each getter resolves on every access, and the registration decides the lifetime.
            Config.ConfigureServices();

            saltoPPD = new SlatoPPDNotify();
        }


        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe creation, so only one instance is ever
        /// constructed.
        /// </summary>
        private static readonly Lazy<ApplicationContext> Instance = new Lazy<ApplicationContext>(() => new ApplicationContext());

        /// <summary>
        /// Gets the singleton instance
        /// </summary>
        public static ApplicationContext Current
        {
            get
            {
                return Instance.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="DispatcherBase"/>, which must be used to synchronize calls between the UI thread and other threads
        /// </summary>
        public DispatcherBase Dispatcher => Config.Services.GetService<DispatcherBase>();

        public System.Globalization.CultureInfo PrimaryLanguage { get; private set; }

        public System.Globalization.CultureInfo SecondaryLanguage { get; private set; }
		
        /// <summary>
        /// Requires LoadSystemLanguage to have run first, because PrimaryLanguage is null until
        /// then. It compares the operator's code with a neutral culture name such as "fr".
        /// </summary>
        public bool OperatorUsesPrimaryLanguage => SmartService.Operator.LanguageCode == PrimaryLanguage.Name;

        public bool LanguageOverride { get; set; }

        public bool IsSaltoPPD => isSalto;

        public bool IsSaltoPPDVisible => !string.IsNullOrWhiteSpace(this.SmartService.Operator.SaltoEncoderSelected);

        public SlatoPPDNotify SaltoPPD
        {
            get { return saltoPPD; }
            private set { }
        }

        public bool QaModeEnabled { get; set; }

        /// <summary>
        /// Static and replaced in Clear, so the menu is shared by all code and rebuilt per session.
        /// </summary>
        private static System.Lazy<Menu> menuInstance = new System.Lazy<Menu>(() => new Menu());

        private static System.Lazy<ControllersProperties> controllersPropertiesInstance = new System.Lazy<ControllersProperties>(() => new ControllersProperties());

        /// <summary>
        /// Gets the main menu
        /// </summary>
        public Menu Menu { get { return menuInstance.Value; } }

        /// <summary>
        /// Gets or sets the main tab
        /// </summary>
        public ITabManager? MainTab { get; set; }

        /// <summary>
        /// Gets <see cref="ISystemSettings"/> of the current OS
        /// </summary>
        public ISystemSettings SystemSettings => Config.Services.GetService<ISystemSettings>();

        /// <summary>
        /// Gets <see cref="AccessLevelService"/>
        /// </summary>
        public AccessLevelService AccessLevelService => Config.Services.GetService<AccessLevelService>();

        /// <summary>
        /// Gets the current app configuration
        /// </summary>
        public AppConfigModel? AppConfig { get; private set; }

        /// <summary>
        /// Gets <see cref="AppService"/>
        /// </summary>
        public AppService AppConfigService => Config.Services.GetService<AppService>();

        /// <summary>
        /// Gets <see cref="CardHolderService"/>
        /// </summary>
        public CardHolderService CardholderService => Config.Services.GetService<CardHolderService>();

        /// <summary>
        /// Gets <see cref="CardHolderHidService"/>
        /// </summary>
        public CardHolderHidService HidService => Config.Services.GetService<CardHolderHidService>();

        /// <summary>
        /// Gets <see cref="ConnectionService"/>
        /// </summary>
        public ConnectionService ConnectionService => Config.Services.GetService<ConnectionService>();

        /// <summary>
        /// Gets <see cref="ControllersProperties"/>
        /// </summary>
        public ControllersProperties ControllersProperties => controllersPropertiesInstance.Value;

        /// <summary>
        /// Gets <see cref="ControllerService"/>
        /// </summary>
        public ControllerService ControllerService => Config.Services.GetService<ControllerService>();

        /// <summary>
        /// Gets <see cref="DoorService"/>
        /// </summary>
        public DoorService DoorService => Config.Services.GetService<DoorService>();

        /// <summary>
        /// Gets <see cref="EmailNotificationService"/>
        /// </summary>
        public EmailNotificationService EmailNotificationService => Config.Services.GetService<EmailNotificationService>();

        /// <summary>
        /// Gets <see cref="EnrollmentService"/>
        /// </summary>
        public EnrollmentService EnrollmentService => Config.Services.GetService<EnrollmentService>();

        /// <summary>
        /// Gets <see cref="EventService"/>
        /// </summary>
        public EventService EventService => Config.Services.GetService<EventService>();

        /// <summary>
        /// Gets <see cref="ImportExportService"/>
        /// </summary>
        public ImportExportService ImportExportService => Config.Services.GetService<ImportExportService>();

        /// <summary>
        /// Gets <see cref="GroupService"/>
        /// </summary>
        public GroupService GroupService => Config.Services.GetService<GroupService>();

        /// <summary>
        /// Gets <see cref="ActionSchedulerService"/>
        /// </summary>
        public ActionSchedulerService ActionSchedulerService => Config.Services.GetService<ActionSchedulerService>();

        /// <summary>
        /// Gets <see cref="ComponentService"/>
        /// </summary>
        public ComponentService ComponentService => Config.Services.GetService<ComponentService>();

        /// <summary>
        /// Gets <see cref="ComponentStateService"/>
        /// </summary>
        public ComponentStateService ComponentStateService => Config.Services.GetService<ComponentStateService>();

        /// <summary>
        /// Gets <see cref="DisplayVideoViewService"/>
        /// </summary>
        public DisplayVideoViewService DisplayVideoViewService => Config.Services.GetService<DisplayVideoViewService>();

        /// <summary>
        /// Gets <see cref="ElevatorService"/>
        /// </summary>
        public ElevatorService ElevatorService => Config.Services.GetService<ElevatorService>();

        /// <summary>
        /// Gets <see cref="GatewayService"/>
        /// </summary>
        public GatewayService GatewayService => Config.Services.GetService<GatewayService>();

        /// <summary>
        /// Gets <see cref="HolidayService"/>
        /// </summary>
        public HolidayService HolidayService => Config.Services.GetService<HolidayService>();

        /// <summary>
        /// Gets <see cref="InputService"/>
        /// </summary>
        public InputService InputService => Config.Services.GetService<InputService>();

        /// <summary>
        /// Gets <see cref="MapService"/>
        /// </summary>
        public MapService MapService => Config.Services.GetService<MapService>();

        /// <summary>
        /// Gets operator space
        /// </summary>
        public OperatorSpaceModel? OperatorSpace
        {
            get => OperatorService.OperatorSpace;

            // The value is stored in OperatorService, so setting it here changes what every user
            // of that service sees.
            private set => OperatorService.OperatorSpace = value;
        }
        /// <summary>
        /// Gets operator service
        /// </summary>
        public OperatorService OperatorService => Config.Services.GetService<OperatorService>();

        /// <summary>
        /// Gets <see cref="PanelService"/>
        /// </summary>
        public PanelService PanelService => Config.Services.GetService<PanelService>();
        
        /// <summary>
        /// Gets <see cref="IPrintManager"/>
        /// </summary>
        public IPrintManager PrintManager => Config.Services.GetService<IPrintManager>();

        /// <summary>
        /// Gets <see cref="IThreadManager"/>
        /// </summary>
        public IThreadManager ThreadManager => Config.Services.GetService<IThreadManager>();

        /// <summary>
        /// Gets <see cref="IWebcamManager"/>
        /// </summary>
        public IWebcamManager? WebcamManager => Config.Services.GetService<IWebcamManager>();

        /// <summary>
        /// Gets <see cref="IGetLocalVideoPackageVersionManager"/>
        /// </summary>
        public IGetLocalVideoPackageVersionManager? GetLocalVideoPackageVersionManager => Config.Services.GetService<IGetLocalVideoPackageVersionManager>();

        /// <summary>
        /// Gets <see cref="RelayService"/>
        /// </summary>
        public RelayService RelayService => Config.Services.GetService<RelayService>();

        /// <summary>
        /// Gets <see cref="SmartService"/>
        /// </summary>
        public ISmartService SmartService => Config.Services.GetService<ISmartService>();

        /// <summary>
        /// Gets <see cref="ScheduleService"/>
        /// </summary>
        public ScheduleService ScheduleService => Config.Services.GetService<ScheduleService>();

        /// <summary>
        /// Gets <see cref="ServerService"/>
        /// </summary>
        public ServerService ServerService => Config.Services.GetService<ServerService>();
        
        /// <summary>
        /// Gets <see cref="ServerSettingsModel"/> from login response (system)
        /// </summary>
        public ServerSettingsModel ServerSettings => ((SystemModel)SmartService.LoginOptions.System).ServerSettings ?? new ServerSettingsModel();

        /// <summary>
        /// Gets <see cref="SiteService"/>
        /// </summary>
        public SiteService SiteService => Config.Services.GetService<SiteService>();

        /// <summary>
        /// Gets <see cref="SystemService"/>
        /// </summary>
        public SystemService SystemService => Config.Services.GetService<SystemService>();

        /// <summary>
        /// Gets <see cref="TimeZoneService"/>
        /// </summary>
        public TimeZoneService TimeZoneService => Config.Services.GetService<TimeZoneService>();
       
        /// <summary>
        /// Gets <see cref="TenantService"/>
        /// </summary>
        public TenantService TenantService => Config.Services.GetService<TenantService>();

        /// <summary>
        /// Gets <see cref="VideoService"/>
        /// </summary>
        public VideoService VideoService => Config.Services.GetService<VideoService>();

        /// <summary>
        /// Gets <see cref="ReportService"/>
        /// </summary>
        public ReportService ReportService => Config.Services.GetService<ReportService>();

        /// <summary>
        /// Gets <see cref="TaskService"/>
        /// </summary>
        public TaskService TaskService => Config.Services.GetService<TaskService>();

        /// <summary>
        /// Gets <see cref="IWindowManager"/>
        /// </summary>
        public IWindowManager? WindowManager => Config.Services.GetService<IWindowManager>();

        /// <summary>
        /// Gets <see cref="ICameraManager"/>
        /// </summary>
        public ICameraManager? CameraManager => Config.Services.GetService<ICameraManager>();

        /// <summary>
        /// Gets <see cref="WebPopUpAlarmService"/>
        /// </summary>
        public WebPopUpAlarmService WebPopAlarmService => Config.Services.GetService<WebPopUpAlarmService>();

        /// <summary>
        /// Gets <see cref="IVirtualKeypadManager"/>
        /// </summary>
        public IVirtualKeypadManager? VirtualKeypad => Config.Services.GetService<IVirtualKeypadManager>();

        /// <summary>
        /// Gets <see cref="IAnalytics"/>
        /// </summary>
        public IAnalytics? Analytics => Config.Services.GetService<IAnalytics>();

        /// <summary>
        /// Get NovWidgetHost Manager
        /// </summary>
        public INovWidgetHostManager NovWidgetHostManager => Config.Services.GetService<INovWidgetHostManager>();

        /// <summary>
        /// method to load the operator space from the server
        /// </summary>
        /// <returns></returns>
        public async Task LoadOperatorSpace()
        {
            var space = await OperatorService.GetOperatorSpaceAsync(SmartService.Operator.OperatorID.GetValueOrDefault(), cancellationTokenSource.Token);
            // A null result from the server is replaced by an empty model, so OperatorSpace is
            // non-null after a successful load.
            OperatorSpace = space ?? new OperatorSpaceModel();
        }

        /// <summary>
        /// method to load the app config from the server
        /// </summary>
        /// <returns></returns>
        public async Task LoadAppConfig()
        {
            AppConfig = await AppConfigService.ReadAppConfigAsync(cancellationTokenSource.Token);
        }

        /// <summary>
        /// method to load the system display language
        /// </summary>
        /// <returns></returns>
        public void LoadSystemLanguage()
        {
            // Labels are matched against DisplayName, which follows the UI language of the
            // installed framework. Only neutral cultures such as "fr" are candidates.
            var allLanguages = CultureInfo.GetCultures(CultureTypes.NeutralCultures);

            // primary language
            PrimaryLanguage = allLanguages.FirstOrDefault(culture => string.Equals(culture.DisplayName, SmartService.Operator.FirstLanguageLabel, StringComparison.OrdinalIgnoreCase))
                                ?? CultureInfo.CurrentUICulture;

            // secondary language
            SecondaryLanguage = CultureInfo.CurrentUICulture;
            // A blank second label keeps CurrentUICulture without a lookup.
            if (!string.IsNullOrWhiteSpace(SmartService.Operator.SecondLanguageLabel))
            {
                var culture =
                    allLanguages.FirstOrDefault(
                        culture =>
                            string.Equals(culture.DisplayName, SmartService.Operator.SecondLanguageLabel,
                                StringComparison.OrdinalIgnoreCase));

                // An unmatched label falls back to CurrentUICulture, so SecondaryLanguage is never
                // null after this method runs.
                SecondaryLanguage = culture ?? CultureInfo.CurrentUICulture;
            }
        }
        /// <summary>
        /// Gets <see cref="ComponentDescriptionModel"/>
        /// </summary>
        /// <param name="componentType">Component type to get the description model</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ComponentDescriptionModel> GetComponentDescriptionModel(ComponentType componentType, CancellationToken cancellationToken)
        {
            // Two concurrent callers for the same type can both miss and both fetch. TryAdd keeps
            // the first result, and the second caller still returns its own fetched copy.
            if (!componentDescriptions.TryGetValue(componentType, out var componentDescription))
            {
                componentDescription = await SystemService.GetDefaultDescriptionAsync(componentType, cancellationToken);

                componentDescriptions.TryAdd(componentType, componentDescription);
            }

            return componentDescription;
        }

        /// <summary>
        /// Resets <see cref="ApplicationContext"/>
        /// </summary>
        public void Clear()
        {
            // Replacing the lazy holder makes the next Menu access build a fresh Menu instead of
            // returning the previous operator's one.
            menuInstance = new Lazy<Menu>(() => new Menu());
            // Cancel the old source before replacing it, so loads still running with its token
            // stop, while every later load reads the new token through
            // cancellationTokenSource.Token.
            cancellationTokenSource.Cancel();
            cancellationTokenSource = new CancellationTokenSource();
            // The current AppConfig is handed to the service before the operator state below is
            // reset. This call is not awaited, so Clear returns without waiting for the save.
            AppConfigService.SaveAppConfigAsync(AppConfig);
            // FloatingWindows is cleared on the model itself before the reference is dropped, so
            // any other holder of the same model also sees null.
            if (OperatorSpace != null) OperatorSpace.FloatingWindows = null;
            OperatorSpace = null;
            MainTab = null;
            OperatorDockPanelViewModel = new OperatorDockPanelViewModel();
            EventsViewModel?.Dispose();
            EventsViewModel = new EventsViewModel();
            // Emptying the cache forces the next GetComponentDescriptionModel call for each type
            // to fetch from the server again.
            componentDescriptions.Clear();
        }

        /// <summary>
        /// Reset the operator space
        /// </summary>
        /// <returns></returns>
        public void ResetOperatorSpace()
        {
            OperatorService.Workspaces.ResetOperatorSpaces();
            (MainTab as MainTabControl)?.InitializeWatchlist();
        }

        /// <summary>
        /// Applies the operator's saved theme
        /// </summary>
        public void ApplyTheme()
        {
            // NumberStyles.Any with the invariant culture also accepts forms like "16,711,680". An
            // empty or non-numeric value, or no operator, falls back to the default theme.
            if (SmartService.Operator != null && !string.IsNullOrEmpty(SmartService.Operator.WebDefaultColor) && int.TryParse(SmartService.Operator.WebDefaultColor, NumberStyles.Any, CultureInfo.InvariantCulture, out int rgb))
            {
                Nevron.Nov.UI.NApplication.ApplyTheme(new DefaultTheme2(ColorHelper.GetNColorFromInt(rgb)));
            }
            else
            {
                ApplyDefaultTheme();
            }
        }
        /// <summary>
        /// Applies the default Entrapass Web theme
        /// </summary>
        public void ApplyDefaultTheme()
        {
            // A null colour passed to DefaultTheme2 selects the theme's own default colours.
            Nevron.Nov.UI.NApplication.ApplyTheme(new DefaultTheme2(null));
        }
        /// <summary>
        /// Handles all exceptions thrown during the application run
        /// </summary>
        /// <param name="e">The thrown exception</param>
        public void HandleError(Exception e)
        {
            // Branch order matters. The innermost exception is tested for the component and
            // SmartService cases, while NoServerConnectionException and HttpRequestException are
            // matched only on the outer exception.
            if (e.GetBaseException() is ComponentDoesNotExistException)
            {
                // The view is popped on the UI thread before the modal is shown.
                Dispatcher.Invoke(() =>
                {
                    MainTab.CurrentTabOrUndockedTab.SelectedItem.View.Navigation.PopView(ENWindowResult.OK, null);
                });
                WindowManager.ShowComponentDoesNotExistModal();
            }
            else if (e is NoServerConnectionException)
            {
                WindowManager.ShowCommunicationError(SR.SmartlinkNoServerConnectionError);
            }
            else if (e.GetBaseException() is SmartServiceExceptionBase)
            {
                WindowManager.ShowError(SR.Error, e.Message, SR.OkGotIt, 425d);
            }
            else if (e is HttpRequestException || e.GetBaseException() is CommunicationLostException)
            {
                WindowManager.ShowCommunicationError();
            }
            else if (!e.ToString().Contains("Response is too large") && !e.ToString().Contains("\"RTSP\" start signature is not found") && !e.ToString().Contains("End of response headers is not found"))
            {
                // Reached only when the full text, including inner exceptions and stack trace,
                // contains none of the three phrases above. Exceptions matching those phrases are
                // dropped with no dialog.
                WindowManager.ShowDetailedError(SR.Error, e.Message, e);
            }
        }

        /// <summary>
        /// Handle keyboard key press.
        /// Triggers the button of the current view for the Escape and Enter keys.
        /// </summary>
        /// <param name="key">The pressed key</param>
        /// <param name="view">The current view</param>
        public void HandleKeyboardAction(ENKeyCode key, ViewBase view)
        {
            // Keys other than Escape and Enter are ignored, as is a null view.
            switch (key)
            {
                case ENKeyCode.Escape:
                    view?.TriggerButton(false);
                    break;
                case ENKeyCode.Enter:
                    view?.TriggerButton(true);
                    break;
            }
        }
        /// <summary>
        /// async void, so callers cannot await it. Every exception is caught inside so none escapes
        /// to the synchronization context.
        /// </summary>
        public async void CheckSaltoPPDEnabled()
        {
            // The timer is stopped while the check is awaited so that Elapsed ticks cannot start
            // overlapping checks. It is restarted when the check completes, whether or not it throws.
            refreshDeviceStates?.Stop();
            try
            {
                SaltoAppModel saltoDeviceState = await Current.DoorService.GetSaltoAppRunningStatusAsync(5, 0, cancellationTokenSource.Token);
                if (saltoDeviceState != null)
                {
                    // True only when both flags equal 1. For example, TcpRunning 1 with AppRunning
                    // 0 gives false.
                    isSalto = saltoDeviceState.TcpRunning == 1 && saltoDeviceState.AppRunning == 1;
                    // IsSaltoPrev holds the last value that was notified, so PropertyChanged fires
                    // only when the state actually flips.
                    if (IsSaltoPPD != SaltoPPD.IsSaltoPrev)
                    {
                        // The IsSalto setter ignores the assigned value and only raises
                        // PropertyChanged. Its getter reads Current.isSalto, which was already
                        // updated above.
                        SaltoPPD.IsSaltoPrev = SaltoPPD.IsSalto = IsSaltoPPD;
                    }
                }
                if (refreshDeviceStates != null)
                {
                    refreshDeviceStates.Start();
                }
            }
            catch (Exception) { refreshDeviceStates?.Start(); }


        }

        public void SetSaltoAppRefreshTimer()
        {
            try
            {
                // The timer is created only when Salto is configured for the operator and an
                // encoder is selected. Otherwise no polling takes place.
                if (Current.SmartService.Operator.IsSaltoConfigured && IsSaltoPPDVisible)
                {
                    refreshDeviceStates = new System.Timers.Timer();
                    // The interval is in milliseconds. For example, a delay of 5 seconds gives
                    // 5000. A zero or negative delay makes Timer throw, and the catch below
                    // absorbs it.
                    refreshDeviceStates.Interval = Current.ServerSettings.ComponentStatesDelayBetweenCalls.TotalMilliseconds;
                    refreshDeviceStates.Elapsed += new ElapsedEventHandler(RefreshSaltoAppStatus_Elapsed);
                    // The timer is not started here. The first check runs immediately and starts
                    // the timer when it finishes.
                    CheckSaltoPPDEnabled();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI thread.
        /// </summary>
        private void RefreshSaltoAppStatus_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (refreshDeviceStates != null)
            {
                CheckSaltoPPDEnabled();
            }
        }



        /// <summary>
        /// Exposes the encoder-app running state for binding. The value itself lives in the outer
        /// singleton's isSalto field.
        /// </summary>
        public class SlatoPPDNotify : System.ComponentModel.INotifyPropertyChanged
        {
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The last IsSalto value that was notified, compared in CheckSaltoPPDEnabled.
            /// </summary>
            internal bool IsSaltoPrev { get; set; }
            internal bool IsSalto
            {
                get { return Current.isSalto; }

                set
                {
                    OnPropertyChanged("IsSalto");
                }
            }
            internal virtual void OnPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }



    }
}
