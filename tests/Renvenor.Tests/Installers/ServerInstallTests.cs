/*
 * Runs ServerInstall's install hooks on a temporary tree laid out like a Windows server. The tree
 * holds a source folder with Web.config, a script and the package, a desktop folder, and an IIS
 * applicationHost.config under a fake windir. Parameters go in through the InstallContext the way
 * an installer host passes them. The test then checks the deployed Web.config's service address,
 * the copied files, the desktop shortcut and the IIS application entry. Dispose restores the
 * current directory and windir, which the test changes for the whole process, and deletes the
 * folder.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Renvenor.Entrapass.WebDeploy.Business;
using Xunit;

namespace Renvenor.Tests.Installers
{
    public class ServerInstallTests : IDisposable
    {
        /// <summary>
        /// Mono's Installer.Install calls no hooks (and its InstallContext lowercases command lines),
        /// so this runs them as the installer host does.
        /// </summary>
        private class HostedServerInstall : ServerInstall
        {
            public override void Install(IDictionary stateSaver)
            {
                // The before-install hook runs first and the after-install hook second; the
                // deployment checks rely on both having run.
                OnBeforeInstall(stateSaver);
                OnAfterInstall(stateSaver);
            }
        }

        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly string windir = Environment.GetEnvironmentVariable("windir");
        private readonly string currentDirectory = Environment.CurrentDirectory;

        public void Dispose()
        {
            Environment.CurrentDirectory = currentDirectory;
            Environment.SetEnvironmentVariable("windir", windir);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void InstallDeploysSiteWithServiceAddressAndShortcut()
        {
            // The site goes to C:\inetpub\wwwroot\EntrapassWeb, which on Linux lies under the current directory.
            Environment.CurrentDirectory = folder;
            // On Linux "C:" is an ordinary folder name, so the site's target folder ends up inside
            // the temporary folder.
            var installFolder = Directory.CreateDirectory(Path.Combine(folder, "C:", "inetpub", "wwwroot", "EntrapassWeb")).FullName;
            // Installer caches name their folders with braced GUIDs; the log must take them as they are.
            var source = Directory.CreateDirectory(Path.Combine(folder, Guid.NewGuid().ToString("B"), "scripts")).Parent.FullName;
            // The source Web.config has two settings; after install only EndPointAddress may
            // remain, and it must carry the service address.
            File.WriteAllText(Path.Combine(source, "Web.config"),
                "<configuration><appSettings><add key=\"EndPointAddress\" value=\"\" /><add key=\"UseMockServer\" value=\"true\" /></appSettings></configuration>");
            File.WriteAllText(Path.Combine(source, "scripts", "app.js"), "run();");
            // The package sits in the source folder but must not be copied with the site.
            File.WriteAllText(Path.Combine(source, "setup.msi"), "msi");
            var desktop = Directory.CreateDirectory(Path.Combine(folder, "Desktop")).FullName;
            var iisConfig = Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "System32", "inetsrv", "config")).FullName, "applicationHost.config");
            // Default Web Site starts with no application, so the single application found
            // afterwards must be the one the install added.
            File.WriteAllText(iisConfig, "<configuration><system.applicationHost><applicationPools /><sites><site name=\"Default Web Site\" id=\"1\" /></sites></system.applicationHost></configuration>");
            Environment.SetEnvironmentVariable("windir", folder);

            var installer = new HostedServerInstall { Context = new InstallContext() };
            installer.Context.Parameters["TargetDir"] = installFolder;
            installer.Context.Parameters["SourceDir"] = source;
            installer.Context.Parameters["DesktopFolder"] = desktop;
            installer.Context.Parameters["serviceaddress"] = "https://srv";
            installer.Context.Parameters["serviceport"] = "8443";
            installer.Context.Parameters["servicesecurity"] = "https";
            installer.Context.Parameters["servicename"] = "SmartService";
            installer.Install(new Hashtable());

            var settings = XDocument.Load(Path.Combine(installFolder, "Web.config")).Descendants("add").ToList();
            Assert.Equal("https://srv:8443/SmartService", (string)settings.Single().Attribute("value"));
            Assert.True(File.Exists(Path.Combine(installFolder, "scripts", "app.js")));
            Assert.False(File.Exists(Path.Combine(installFolder, "setup.msi")));
            // The shortcut file is read as text lines, and one of them must set TargetPath to the
            // virtual directory's URL on localhost.
            Assert.Contains("TargetPath=http://localhost/entrapassweb", File.ReadAllLines(Path.Combine(desktop, "Entrapass Web.lnk")));
            var application = XDocument.Load(iisConfig).Descendants("application").Single();
            Assert.Equal("EntrapassAppPool", (string)application.Attribute("applicationPool"));
            Assert.Equal(installFolder, (string)application.Element("virtualDirectory").Attribute("physicalPath"));
        }
    }
}
