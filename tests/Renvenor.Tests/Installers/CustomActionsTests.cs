/*
 * Runs the installer's CustomActions against a temporary folder, with a Session that logs to
 * msi.log there. The actions under test back up Web.config and merge it across an upgrade, fail
 * the merge when the backup lacks appSettings, copy the files in a WebDir folder beside the
 * package, and derive the desktop shortcut's base URL from IIS's applicationHost.config. Each
 * action reads its inputs from session["CustomActionData"] or the windir variable, both of which
 * the tests set. xUnit builds a new instance for each test, so each test gets its own folder, and
 * Dispose restores windir and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Deployment.WindowsInstaller;
using Renvenor.Entrapass.Web.Installers.Windows.Server;
using Xunit;

namespace Renvenor.Tests.Installers
{
    public class CustomActionsTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder for each instance, so tests never see one another's files.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly string windir = Environment.GetEnvironmentVariable("windir");
        /// <summary>
        /// The session is bound to msi.log inside the folder, so tests can read what an action
        /// logged.
        /// </summary>
        private readonly Session session;

        public CustomActionsTests()
        {
            session = new Session(Path.Combine(folder, "msi.log"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("windir", windir);
            Directory.Delete(folder, true);
        }

        private static string AppSettings(params string[] pairs) =>
            "<configuration><appSettings>" + string.Concat(pairs.Select(p => $"<add key=\"{p.Split('=')[0]}\" value=\"{p.Split('=')[1]}\" />")) + "</appSettings></configuration>";

        /// <summary>
        /// Single throws if the key is missing or repeated, so a merge that duplicates or drops a
        /// setting fails the assertion.
        /// </summary>
        private static string Setting(string path, string key) =>
            (string)XDocument.Load(path).Descendants("add").Single(e => (string)e.Attribute("key") == key).Attribute("value");

        [Fact]
        public void UpgradeKeepsOldSettingsExceptVersions()
        {
            var webConfig = Path.Combine(folder, "Web.config");
            File.WriteAllText(webConfig, AppSettings("EndPointAddress=http://old/svc", "AppVersion=1.0", "Dropped=x"));
            // INSTALLDIR is the folder holding Web.config, which both the backup and the merge act
            // on.
            session["CustomActionData"] = "INSTALLDIR=" + folder;

            Assert.Equal(ActionResult.Success, CustomActions.BackupWebConfig(session));
            // Between backup and merge the new version's Web.config replaces the old one, as the
            // upgrade would lay it down.
            File.WriteAllText(webConfig, AppSettings("EndPointAddress=http://new/svc", "AppVersion=2.0", "Added=y"));
            Assert.Equal(ActionResult.Success, CustomActions.WebConfigTransformFromBak(session));

            // Expected merge: a key present in both files keeps its old value, except AppVersion,
            // which takes the new one; a key only in the new file stays, a key only in the backup
            // is dropped, and the .bak file is deleted.
            Assert.Equal("http://old/svc", Setting(webConfig, "EndPointAddress"));
            Assert.Equal("2.0", Setting(webConfig, "AppVersion"));
            Assert.Equal("y", Setting(webConfig, "Added"));
            Assert.DoesNotContain("Dropped", File.ReadAllText(webConfig));
            Assert.False(File.Exists(webConfig + ".bak"));
        }

        [Fact]
        public void MergeFailsWhenBackupHasNoAppSettings()
        {
            File.WriteAllText(Path.Combine(folder, "Web.config"), AppSettings("A=1"));
            File.WriteAllText(Path.Combine(folder, "Web.config.bak"), "<configuration />");
            session["CustomActionData"] = "INSTALLDIR=" + folder;

            Assert.Equal(ActionResult.Failure, CustomActions.WebConfigTransformFromBak(session));
            // The failure must also be explained in the session log, not only signalled by the
            // returned result.
            Assert.Contains("appSettings missing", File.ReadAllText(Path.Combine(folder, "msi.log")));
        }

        [Fact]
        public void ExtraFilesBesideThePackageAreCopiedIntoTheInstallFolder()
        {
            // Parent of scripts is the EntrapassWeb content folder, which sits under media/WebDir,
            // beside the setup.msi path given as SourceDir.
            var content = Directory.CreateDirectory(Path.Combine(folder, "media", "WebDir", "EntrapassWeb", "scripts")).Parent.FullName;
            File.WriteAllText(Path.Combine(content, "default.html"), "<html />");
            File.WriteAllText(Path.Combine(content, "scripts", "app.js"), "run();");
            var destination = Path.Combine(folder, "site");
            // Settings are separated by ';'. SourceDir is the package path itself, and the content
            // to copy is taken from the WebDir/EntrapassWeb folder next to it.
            session["CustomActionData"] = $"DestinationFolder={destination};SourceDir={Path.Combine(folder, "media", "setup.msi")}";

            Assert.Equal(ActionResult.Success, CustomActions.CopyExtraFiles(session));

            // Both the top-level file and the one in the subfolder must arrive, so the copy is
            // recursive.
            Assert.Equal("<html />", File.ReadAllText(Path.Combine(destination, "default.html")));
            Assert.Equal("run();", File.ReadAllText(Path.Combine(destination, "scripts", "app.js")));
        }

        [Fact]
        public void ShortcutBaseUrlComesFromTheDefaultSiteBinding()
        {
            // windir is pointed at the folder below, so the action reads
            // folder/System32/inetsrv/config/applicationHost.config.
            var config = Directory.CreateDirectory(Path.Combine(folder, "System32", "inetsrv", "config")).FullName;
            File.WriteAllText(Path.Combine(config, "applicationHost.config"),
                "<configuration><system.applicationHost><sites>" +
                "<site name=\"Other\" id=\"1\"><bindings><binding protocol=\"http\" bindingInformation=\"*:81:other\" /></bindings></site>" +
                "<site name=\"Default Web Site\" id=\"2\"><bindings><binding protocol=\"net.tcp\" bindingInformation=\"808:*\" />" +
                "<binding protocol=\"https\" bindingInformation=\"*:8443:portal\" /></bindings></site>" +
                "</sites></system.applicationHost></configuration>");
            Environment.SetEnvironmentVariable("windir", folder);

            Assert.Equal(ActionResult.Success, CustomActions.DefaultBindings(session));

            Assert.Equal("https://portal:8443", session["EntrapassWebShortcutBaseUrl"]);
        }

        [Fact]
        public void ShortcutBaseUrlFallsBackToLocalhostWithoutIis()
        {
            Environment.SetEnvironmentVariable("windir", folder);

            Assert.Equal(ActionResult.Success, CustomActions.DefaultBindings(session));

            Assert.Equal("http://localhost", session["EntrapassWebShortcutBaseUrl"]);
        }
    }
}
