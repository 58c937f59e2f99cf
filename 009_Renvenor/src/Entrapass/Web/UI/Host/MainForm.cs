/*
 * Hosts a widget tree inside a Windows Forms window and switches one dock panel between two
 * screens. The constructor registers the platform services, then takes ApplicationContext.Current;
 * OnLoad loads configuration and fills the panel. The system flow's Connected event and the top
 * panel's LogOut event switch the screens back and forth. Each switch clears the panel and
 * disposes the screen it leaves.
 */
using System;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.Configuration;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Host.PlatformDependent;
using Renvenor.Entrapass.Web.UI.Login;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.PlatformDependent;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Host
{
    /// <summary>
    /// The main window. It registers the platform services, creates the application context and
    /// shows the system list; once the operator is connected it shows the main shell (the operator
    /// bar and menu above the tabs) and starts reading the session's events, and after a log out
    /// the system list again.
    /// </summary>
    public class MainForm : Form, INovWidgetHostManager
    {
        /// <summary>
        /// The one container the window shows; its child is replaced wholesale on each screen
        /// switch.
        /// </summary>
        private readonly NDockPanel rootPanel = new NDockPanel();
        private readonly NNovWidgetHost widgetHost;
        /// <summary>
        /// Recreated on every ShowSystemList, so after a log out a fresh flow with a fresh
        /// Connected subscription is used.
        /// </summary>
        private SystemFlowViewModel systemFlow;
        private IView systemListView;
        private MainShellView mainShell;

        public MainForm()
        {
            Text = "EntraPass Web";
            Width = 1280;
            Height = 800;
            widgetHost = new NNovWidgetHost(rootPanel) { Dock = DockStyle.Fill };
            Controls.Add(widgetHost);
            // The window handle is created here in the constructor, before this form is handed to
            // the dispatcher and the other services below.
            CreateHandle();

            Config.ConfigureNativeServices(RegisterPlatformServices);
            Context = ApplicationContext.Current;
        }

        public event EventHandler LayoutUpdated;

        public event EventHandler LayoutUpdating;

        public ApplicationContext Context { get; }

        /// <summary>
        /// The widget the window shows: the system list, or the main shell once connected.
        /// </summary>
        public NDockPanel RootPanel => rootPanel;

        public SystemFlowViewModel SystemFlow => systemFlow;

        /// <summary>
        /// Null while the system list is shown, since mainShell exists only between connection and
        /// log out.
        /// </summary>
        public MainTopPanelControl MainTopPanel => mainShell?.MainTopPanel;

        public MainTabControl MainTab => mainShell?.MainTab;

        /// <summary>
        /// Loads the app configuration and shows the system list.
        /// </summary>
        public async Task StartAsync()
        {
            await Context.LoadAppConfig();
            Context.ApplyDefaultTheme();
            ShowSystemList();
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Awaiting here lets the window appear while configuration loads; the panel stays
            // empty until ShowSystemList runs.
            await StartAsync();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Listeners hear LayoutUpdating before the base layout pass and LayoutUpdated after
            // it.
            LayoutUpdating?.Invoke(this, EventArgs.Empty);
            base.OnLayout(levent);
            LayoutUpdated?.Invoke(this, EventArgs.Empty);
        }

        private void RegisterPlatformServices(IServiceCollection services)
        {
            services.AddSingleton<DispatcherBase>(new FormsDispatcher(this));
            services.AddSingleton<IWindowManager>(new WindowManager(this));
            services.AddSingleton<ISystemSettings>(new SystemSettings());
            services.AddSingleton<IThreadManager>(new ThreadManager(this));
            services.AddSingleton<INovWidgetHostManager>(this);
            // A missing AnalyticsTrackingId setting becomes an empty string rather than null.
            services.AddSingleton<IAnalytics>(new AnalyticsManager(ConfigurationManager.AppSettings["AnalyticsTrackingId"] ?? string.Empty));
            services.AddSingleton<ICameraManager>(new CameraManager());
        }

        private void ShowSystemList()
        {
            systemFlow = new SystemFlowViewModel();
            systemFlow.Connected += SystemFlow_Connected;
            systemListView = ViewManager.Create(() => new SystemListView(systemFlow));
            rootPanel.RemoveAllChildren();
            rootPanel.Add(systemListView.GetWidget(), ENDockArea.Center);
        }

        private async void SystemFlow_Connected(object sender, ConnectedEventArgs e)
        {
            // Each step finishes before the next. The operator space and controller properties
            // load before language and theme are applied, and the shell is built before the events
            // view model starts.
            await Context.LoadOperatorSpace();
            await Context.ControllersProperties.LoadAsync(CancellationToken.None);
            Context.LoadSystemLanguage();
            Context.ApplyTheme();
            ShowMainShell(e.AccountName);
            Context.EventsViewModel.Start();
            // The PPD buttons follow the Salto application's state, read from now on.
            Context.SetSaltoAppRefreshTimer();
        }

        private void ShowMainShell(string accountName)
        {
            // The system list is disposed and dropped before the shell is created, so only one
            // screen is alive at a time.
            systemListView.Dispose();
            systemListView = null;

            mainShell = ViewManager.Create(() => new MainShellView());
            mainShell.MainTopPanel.LogOut += MainTopPanel_LogOut;
            mainShell.MainTopPanel.ApplicationClose += (s, e) => Close();
            // A null account name leaves the top panel's account name unchanged.
            if (accountName != null)
            {
                mainShell.MainTopPanel.UpdateAccountNameFromTechField(accountName);
            }

            rootPanel.RemoveAllChildren();
            rootPanel.Add(mainShell.GetWidget(), ENDockArea.Center);
        }

        private async void MainTopPanel_LogOut(object sender, EventArgs e)
        {
            // Logs out on the server first, then clears the context and disposes the shell before
            // a new system list is built.
            await Context.SystemService.LogoutAsync(CancellationToken.None);
            Context.Clear();
            mainShell.Dispose();
            mainShell = null;
            ShowSystemList();
        }
    }
}
