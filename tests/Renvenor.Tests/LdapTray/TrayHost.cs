extern alias StandIn;

using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32;
using Renvenor.Entrapass.Ldap.Interop;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.LdapTray
{
    /// <summary>
    /// The tray program (TrayProgram) in an application domain of its own, with its App.config
    /// pointed at this run's INI file (the SmartService stand-in) and install folder (registry key),
    /// and an "explorer.exe" first on the PATH that writes the folder it is asked to open.
    /// </summary>
    public sealed class TrayHost : IDisposable
    {
        public const string Copyright = "Copyright test";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ldap-tray-" + Guid.NewGuid().ToString("N"));
        private readonly string _path = Environment.GetEnvironmentVariable("PATH");
        private readonly Server _server = new Server();
        private readonly string _registryPath;

        public TrayHost()
        {
            Directory.CreateDirectory(_folder);
            _server.Start();
            var port = new Uri(_server.SmartServiceAddress).Port;
            var iniFile = Path.Combine(_folder, "SmartService.ini");
            File.WriteAllText(iniFile, "[LDAPSection]\nLDAPSmartlinkServiceProtocol=http\nLDAPSmartlinkConnect=127.0.0.1\nLDAPSmartlinkPort=" + port +
                "\nLDAPSmartlinkName=SmartService\nLDAPLoginName=admin\nLDAPLoginPassword=admin\n");
            _registryPath = @"SOFTWARE\Renvenor\LdapTrayTests" + port;
            using (var key = Registry.LocalMachine.CreateSubKey(_registryPath))
            {
                key.SetValue("InstallPath", _folder);
            }

            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var config = XDocument.Load(Path.Combine(bin, "Renvenor.Entrapass.Ldap.SystemTray.exe.config"));
            foreach (var setting in config.Root.Element("appSettings").Elements("add"))
            {
                var name = (string)setting.Attribute("key");
                var value = name == "RestApiConfigPath" ? iniFile : name.EndsWith("Bits") ? _registryPath : name == "Copyright" ? Copyright : null;
                if (value != null)
                {
                    setting.SetAttributeValue("value", value);
                }
            }

            var configFile = Path.Combine(_folder, "tray.config");
            config.Save(configFile);

            var explorer = Path.Combine(_folder, "explorer.exe");
            File.WriteAllText(explorer, "#!/bin/sh\necho \"$@\" > " + OpenedFile + "\n");
            Process.Start("chmod", "+x " + explorer).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", _folder + ":" + _path);

            var domain = AppDomain.CreateDomain("LDAP tray", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = configFile });
            // Mono looks for a client endpoint's contract through the types of the loaded assemblies in
            // their order, and the tray's own types don't load without WPF: the contract's comes first.
            domain.Load(typeof(NotificationState).Assembly.GetName());
            Program = (TrayProgram)domain.CreateInstanceAndUnwrap(typeof(TrayProgram).Assembly.FullName, typeof(TrayProgram).FullName);
        }

        public TrayProgram Program { get; }

        public string LogFolder => Path.Combine(_folder, "Data", "LDAP_LOG");

        public string OpenedFile => Path.Combine(_folder, "opened.txt");

        public static void WaitFor(Func<bool> condition, string what, int seconds = 30)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > until)
                {
                    throw new TimeoutException("Waited in vain for " + what);
                }

                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            // The domain stays loaded: on Mono (aarch64) a Unity container built in a domain made after
            // another was unloaded crashes the runtime.
            Program.Dispose();
            Environment.SetEnvironmentVariable("PATH", _path);
            _server.Dispose();
            Registry.LocalMachine.DeleteSubKeyTree(_registryPath, false);
            Directory.Delete(_folder, true);
        }
    }
}
