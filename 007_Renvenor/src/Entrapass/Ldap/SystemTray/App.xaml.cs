/*
 * The WPF application entry point, which ties the system-tray bootstrapper's lifetime to the
 * application's.
 */
using System.Windows;

namespace Renvenor.Entrapass.Ldap.SystemTray
{
    public partial class App : Application
    {
        private SysTrayBootstrapper _bootStrapper;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The bootstrapper is created only once base startup has run.
            _bootStrapper = new SysTrayBootstrapper();
            _bootStrapper.Start();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // The bootstrapper is stopped before base.OnExit so its shutdown runs while the
            // application still exists.
            _bootStrapper.Stop();
            base.OnExit(e);
        }
    }
}
