/*
 * Starts the application in one of two modes and tears it down on exit. Out of browser, startup
 * switches HTTP and HTTPS to the client networking stack. It then initializes the application,
 * business, client, view-model and view modules in order, loads the server settings and shows the
 * Master shell with its two navigation services. Inside the browser it initializes only the
 * framework and shows InstallPrompt. On exit, out-of-browser runs release video wrappers, dispose
 * the event watchers and timing helper, and log the signed-in operator out, while unhandled
 * exceptions are logged and swallowed.
 */
using System.Windows;
using System.Net;
using System.Net.Browser;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Client;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Helpers;
using Renvenor.Entrapass.Framework.Performance.Timing;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.Views;
using Indeed.Services;
using Renvenor.Entrapass.Business.Commands.Operators;
using Renvenor.Entrapass.Business.Queries.System;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.Business.Video;
using Renvenor.Entrapass.Framework.Extensions;
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Windows.Media;
using System.Windows.Input;

namespace Renvenor.Entrapass
{
    public partial class App : Application
    {
        /// <summary>
        /// Opaque pure blue (ARGB 255, 0, 0, 255), stored as a Color resource under the key
        /// AccentBrush2.
        /// </summary>
        private readonly Color accentColor;
        private readonly string optColor;
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.accentColor = Color.FromArgb(255, 0, 0, 255);
           

            Application.Current.Resources.Add("AccentBrush2", accentColor);
            InitializeComponent();
        }
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Routes every HTTP and HTTPS request created from here on through the client
            // networking stack instead of the browser's.
            WebRequest.RegisterPrefix("http://", WebRequestCreator.ClientHttp);
            WebRequest.RegisterPrefix("https://", WebRequestCreator.ClientHttp);
            
                // ResourceDictionary.Add throws on an existing key, so the entry added in the
                // constructor is removed before the same color is added again.
                Application.Current.Resources.Remove("AccentBrush2");
                Application.Current.Resources.Add("AccentBrush2", accentColor);

            if (Application.Current.IsRunningOutOfBrowser)
            {
                // Module.Initialize(this) itself runs Framework.Module.Initialize, so the
                // framework is set up in both branches.
                Module.Initialize(this);
                Business.Module.Initialize();
                Client.Module.Initialize();
                ViewModels.Module.Initialize();
                Views.Module.Initialize();

                // The client's settings (ServerConfig.xml beside the program: the server's address)
                // are read before the main frame starts on the login.
                new LoadServerConfigQuery().Execute().Wait();

                var master = new Master();
                // The factories capture master, so it must exist first; the default navigation
                // service drives its main frame and the one named TopFrame drives its top frame.
                ServiceProvider.Instance.Register<Indeed.Navigation.INavigationService>(c => new Indeed.Navigation.PageNavigationService(master.GetFrame()));
                ServiceProvider.Instance.RegisterNamed<Indeed.Navigation.INavigationService>("TopFrame", c => new Indeed.Navigation.PageNavigationService(master.GetTopFrame()));
                this.RootVisual = master;
            }
            else
            {
                Framework.Module.Initialize();
                this.RootVisual = new InstallPrompt();
            }
        }
        
        private void RootVisual_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Disables context menu when you right-click outside controls
            e.Handled = true;
        }
        private void Application_Exit(object sender, EventArgs e)
        {
            // In-browser runs set up only the framework and the install prompt, so the teardown
            // below is skipped for them.
            if (!Application.Current.IsRunningOutOfBrowser)
                return;

            if (LogHelper.IsOpened)
                LogHelper.WriteLog("Application_Exit");

            VideoWrapperBase.ReleaseAllWrappers();

            // The logout below waits on this event; both the response and the error callback set
            // it, so a failed logout still lets the exit finish.
            var manualResetEvent = new ManualResetEvent(false);

            EventWatcherForComponentStates.Instance.Dispose();
            EventWatcherForEventsView.Instance.Dispose();
            EventWatcherForReports.Instance.Dispose();
            EventsMonitoringTask.Instance.Dispose();
            EventWatcherForEnrollment.Instance.Dispose();
            Application.Current.RootVisual.MouseRightButtonDown -= RootVisual_MouseRightButtonDown;
            ActionTimingHelper.Dispose();

            // Logs out only when an operator is signed in, meaning it is not Operator.Empty and
            // has a non-empty OperatorId.
            if ((RenvenorContext.Instance.Operator != Business.Models.Operator.Empty) && (!string.IsNullOrEmpty(RenvenorContext.Instance.Operator.OperatorId)))
            {
                new LogoutCommand(RenvenorContext.Instance)
                    .Execute()
                    .Subscribe(responce => manualResetEvent.Set(), ex => manualResetEvent.Set());
                    
                manualResetEvent.WaitOne();
            }
        }
        
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject != null)
            {
                LogHelper.WriteLog("------------------- Unexpected error ----------------------------");
                LogHelper.WriteLog("Message : " + e.ExceptionObject.Message);
                if (e.ExceptionObject.InnerException != null)
                    LogHelper.WriteLog("InnerException : " + e.ExceptionObject.InnerException.Message);
                LogHelper.WriteLog("Stacktrace : " + e.ExceptionObject.StackTrace);
                LogHelper.WriteLog("------------------- End of message ----------------------------");
            }
            // Marking the exception handled keeps the application running instead of letting the
            // runtime end it.
            e.Handled = true;
        }
    }
}
