// Stands for Silverlight's Application members that WPF lacks: RootVisual (the application's root
// element: here the content of the main window, which is made and shown when it is set), the
// UnhandledException event (raised from WPF's DispatcherUnhandledException; Handled keeps the
// program running) and the out-of-browser installation (InstallState, InstallStateChanged,
// Install). The desktop client is a program of its own, installed by its installer: it is always
// Installed, and Install has nothing left to do.
using System.Runtime.CompilerServices;

namespace System.Windows
{
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; private set; }

        public bool Handled { get; set; }
    }

    public enum InstallState
    {
        NotInstalled,
        Installing,
        Installed,
        InstallFailed
    }

    public static class ApplicationLifetimeExtensions
    {
        private sealed class State
        {
            public UIElement RootVisual;
            public EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
            public bool HandlesDispatcherExceptions;
            public EventHandler InstallStateChanged;
        }

        private static readonly ConditionalWeakTable<Application, State> states = new ConditionalWeakTable<Application, State>();

        extension(Application application)
        {
            public UIElement RootVisual
            {
                get { return states.GetOrCreateValue(application).RootVisual; }
                set
                {
                    states.GetOrCreateValue(application).RootVisual = value;
                    var window = application.MainWindow ?? new Window();
                    application.MainWindow = window;
                    window.Content = value;
                    window.Show();
                }
            }

            public EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException
            {
                get { return states.GetOrCreateValue(application).UnhandledException; }
                set
                {
                    var state = states.GetOrCreateValue(application);
                    state.UnhandledException = value;
                    if (state.HandlesDispatcherExceptions)
                        return;

                    state.HandlesDispatcherExceptions = true;
                    application.DispatcherUnhandledException += (sender, e) =>
                    {
                        var handler = state.UnhandledException;
                        if (handler == null)
                            return;
                        var args = new ApplicationUnhandledExceptionEventArgs(e.Exception);
                        handler(application, args);
                        e.Handled = args.Handled;
                    };
                }
            }

            public InstallState InstallState
            {
                get { return InstallState.Installed; }
            }

            public EventHandler InstallStateChanged
            {
                get { return states.GetOrCreateValue(application).InstallStateChanged; }
                set { states.GetOrCreateValue(application).InstallStateChanged = value; }
            }

            public bool Install()
            {
                return false;
            }
        }
    }
}
