using System;
using System.IO;
using Renvenor.Entrapass.Ldap.Interop;
using Xunit;

namespace Renvenor.Tests.LdapTray
{
    /// <summary>
    /// The tray's jobs, from its registrations and main view model. Mono's WCF client can't open the
    /// service's duplex named pipe, so every connection attempt fails here: notifications are handed
    /// to the tray's callback as WCF would, and a request that needs the link (Sync NOW's) can't reach
    /// the service. Start/Stop/Restart drive the Windows service manager, which isn't here: the tests
    /// make the calls its helper makes back. The tray icon and its converters are WPF's, not run.
    /// </summary>
    public class LdapTrayTests
    {
        private const string Attempt = "Attempting to subscribe to notifications";
        private const string RetryFailed = "Error while trying to automatically reconnect to WCF service";

        /// <summary>
        /// Connection attempts other than the five-second retries (each of which logs its failure).
        /// </summary>
        private static int DirectAttempts(TrayProgram tray) => tray.Logged(Attempt) - tray.Logged(RetryFailed);

        [Fact]
        public void TheStatusShownFollowsTheServiceNotifications()
        {
            using (var host = new TrayHost())
            {
                var tray = host.Program;
                tray.Notify(NotificationState.SynchroInProgress);
                Assert.Equal(NotificationState.SynchroInProgress, tray.State);
                Assert.True(tray.IsEnabled("Sync NOW"));
                Assert.False(tray.IsEnabled("Start"));
                Assert.True(tray.IsEnabled("Stop"));

                tray.Notify(NotificationState.ServiceStopped);
                Assert.Equal(NotificationState.ServiceStopped, tray.State);
                Assert.False(tray.IsEnabled("Sync NOW"));

                tray.Notify(NotificationState.KeepAlive);
                Assert.True(tray.IsEnabled("Sync NOW"));
            }
        }

        [Fact]
        public void AStoppedServiceStopsTheListenerAndAStartedOneIsListenedToAgain()
        {
            using (var host = new TrayHost())
            {
                var tray = host.Program;
                TrayHost.WaitFor(() => tray.Logged(Attempt) > 0, "the first connection attempt");
                tray.ServiceStopped();
                TrayHost.WaitFor(() => tray.State == NotificationState.ListenerStopped, "the listener to stop");
                Assert.True(tray.IsEnabled("Start"));
                Assert.False(tray.IsEnabled("Stop"));
                Assert.False(tray.IsEnabled("Restart"));

                var attempts = DirectAttempts(tray);
                tray.ServiceStarted();
                TrayHost.WaitFor(() => DirectAttempts(tray) == attempts + 1, "a new connection attempt");
            }
        }

        [Fact]
        public void RetriesTheConnectionEveryFiveSecondsWhileItIsDown()
        {
            using (var host = new TrayHost())
            {
                var tray = host.Program;
                TrayHost.WaitFor(() => tray.Logged("Retrying WCF connection") == 1, "the retries to begin");
                var begun = DateTime.UtcNow;
                TrayHost.WaitFor(() => tray.Logged(RetryFailed) == 1, "a retry");
                Assert.InRange((DateTime.UtcNow - begun).TotalSeconds, 4, 15);
            }
        }

        [Fact]
        public void SyncNowConnectsFirstWhenTheListenerIsDownAndAsksNothingWhenThatFails()
        {
            using (var host = new TrayHost())
            {
                var tray = host.Program;
                TrayHost.WaitFor(() => tray.Logged(Attempt) > 0, "the first connection attempt");
                var attempts = DirectAttempts(tray);
                tray.Click("Sync NOW");
                TrayHost.WaitFor(() => DirectAttempts(tray) == attempts + 1, "a new connection attempt");
                Assert.Equal(1, tray.Logged("ForceNotification"));
                Assert.Equal(0, tray.Logged("RequestSynchronization"));
            }
        }

        [Fact]
        public void ViewLogOpensTheLogFolderOfTheServersSystemType()
        {
            using (var host = new TrayHost())
            {
                host.Program.Click("View LOG");
                TrayHost.WaitFor(() => File.Exists(host.OpenedFile) && File.ReadAllText(host.OpenedFile).Length > 0, "explorer to open a folder");
                Assert.Equal(host.LogFolder, File.ReadAllText(host.OpenedFile).Trim());
            }
        }

        [Fact]
        public void AboutShowsTheProgramAndTheSupportDetailsOfItsSettings()
        {
            using (var host = new TrayHost())
            {
                var about = host.Program.About();
                Assert.Equal("Renvenor.Entrapass.Ldap.SystemTray", about[0]);
                Assert.Equal(TrayHost.Copyright, about[1]);
            }
        }
    }
}
