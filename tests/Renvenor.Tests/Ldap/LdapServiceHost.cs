/*
 * Starts and tears down everything the LDAP service needs for an end-to-end run on Linux. It
 * writes a slapd configuration, loads the directory from seed.ldif with slapadd and starts slapd;
 * fills the seed template and starts the Server; writes the INI file and a registry key pointing
 * at the temporary folder; and starts the service program under mono-service with an App.config
 * written for the run. These steps must run in this order, since the LDAP port goes into the seed
 * and the server's port into the INI file, registry path and pipe address. Dispose stops
 * everything and removes the folder and the key.
 */
extern alias StandIn;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using ApplicationFramework;
using Microsoft.Win32;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.Ldap
{
    /// <summary>
    /// The LDAP service as it runs on a server: slapd on a free loopback port seeded with a small
    /// Active Directory (Directory/), the SmartService stand-in holding one directory configuration,
    /// the INI file and log folder the service reads, and the service program itself.
    /// The test's own calls to the server go in as admin; the service logs in as ldap.
    /// </summary>
    public sealed class LdapServiceHost : IDisposable
    {
        /// <summary>
        /// Used as slapd's rootdn, as the LDAPBindingDN in the seed, and by Modify's ldapmodify
        /// calls, so all three bind as the same account.
        /// </summary>
        public const string BindDn = "cn=admin,dc=renvenor,dc=test";

        /// <summary>
        /// Template whose {Enabled}, {Interval}, {Server} and {Password} are filled in by the
        /// constructor. Operator 1 is the account the test's own calls use, and operator 2 is the
        /// login the INI file gives the service.
        /// </summary>
        private const string Seed = @"<Seed>
  <Operators>
    <Operator><ID>1</ID><UserName>admin</UserName><Password>admin</Password></Operator>
    <Operator><ID>2</ID><UserName>ldap</UserName><Password>ldap</Password></Operator>
  </Operators>
  <Resource Path=""LDAPConfigurations"">
    <LDAPConfiguration><ID>1</ID><ActiveDirectoryID>1</ActiveDirectoryID><AccountID>0</AccountID><EnableDirectoryService>{Enabled}</EnableDirectoryService>
      <IPAddress>{Server}</IPAddress><UseDomainName>False</UseDomainName><UseSSL>False</UseSSL><SynchInterval>{Interval}</SynchInterval>
      <LDAPBaseDN>EntraPass</LDAPBaseDN><LDAPBindingDN>cn=admin,dc=renvenor,dc=test</LDAPBindingDN><LDAPPassword>{Password}</LDAPPassword>
      <OperatorName>displayName</OperatorName><OperatorLoginName>sAMAccountName</OperatorLoginName><Email>mail</Email>
      <OperatorDisabled>userAccountControl</OperatorDisabled><Picture>jpegPhoto</Picture></LDAPConfiguration>
  </Resource>
  <Resource Path=""OperatorInfos"" PutAnswersId=""true"" />
  <Resource Path=""EventsAndStayAlive"" List=""Rows"" />
  <Resource Path=""AsyncCommandInfos"" />
  <Resource Path=""IsMac"" Single=""true"" List=""Rows"">
    <System><ISMAC>NO</ISMAC><SYSTEMNAME>Global</SYSTEMNAME><CONNECTIONNAME>Stand-in</CONNECTIONNAME></System>
  </Resource>
</Seed>";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ldap-service-" + Guid.NewGuid().ToString("N"));
        private readonly string _slapdConfig;
        private readonly Process _slapd;
        private readonly string _registryPath;
        private readonly Process _service;
        /// <summary>
        /// Filled by the first Call's login and reused by every later call of this host.
        /// </summary>
        private string _sessionKey;

        /// <param name="enabled">EnableDirectoryService of the server's configuration.</param>
        /// <param name="intervalInSeconds">Its synchronisation interval.</param>
        public LdapServiceHost(bool enabled, int intervalInSeconds)
        {
            Directory.CreateDirectory(Path.Combine(_folder, "db"));
            var directoryFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ldap", "Directory");
            // The port is chosen before the configuration is written because it is needed both to
            // start slapd and to fill {Server} in the seed.
            LdapPort = FreePort();
            _slapdConfig = Path.Combine(_folder, "slapd.conf");
            // The trailing empty string makes the joined text end with a newline. The database
            // uses the mdb backend in the db folder created above, with BindDn as root.
            File.WriteAllText(_slapdConfig, string.Join("\n",
                "include /etc/ldap/schema/core.schema",
                "include /etc/ldap/schema/cosine.schema",
                "include /etc/ldap/schema/inetorgperson.schema",
                "include " + Path.Combine(directoryFolder, "ad.schema"),
                "pidfile " + Path.Combine(_folder, "slapd.pid"),
                "modulepath /usr/lib/ldap",
                "moduleload back_mdb",
                "database mdb",
                "suffix \"dc=renvenor,dc=test\"",
                "rootdn \"" + BindDn + "\"",
                "rootpw secret",
                "directory " + Path.Combine(_folder, "db"), ""));
            // slapadd loads the seed data into the database folder before slapd starts; Run throws
            // with the tool's output if it exits with a non-zero code.
            Run("/usr/sbin/slapadd", "-f " + _slapdConfig + " -l " + Path.Combine(directoryFolder, "seed.ldif"));
            // Run returns only after the started program exits, so slapd has detached by then, and
            // the running daemon's pid is read from the pidfile named in the configuration.
            Run("/usr/sbin/slapd", "-f " + _slapdConfig + " -h ldap://127.0.0.1:" + LdapPort + "/");
            _slapd = Process.GetProcessById(int.Parse(File.ReadAllText(Path.Combine(_folder, "slapd.pid")).Trim()));

            // The LDAP password goes in encrypted through EncryptionHelper.Encrypt, the form the
            // server configuration stores, and the interval is written as a plain number of
            // seconds.
            var seed = Seed.Replace("{Enabled}", enabled ? "true" : "false").Replace("{Interval}", intervalInSeconds.ToString())
                .Replace("{Server}", "127.0.0.1:" + LdapPort).Replace("{Password}", EncryptionHelper.Encrypt("secret", "ldap"));
            File.WriteAllText(Path.Combine(_folder, "seed.xml"), seed);
            Server = new Server(Path.Combine(_folder, "seed.xml"));
            Server.Start();

            var address = new Uri(Server.SmartServiceAddress);
            var iniFile = Path.Combine(_folder, "SmartService.ini");
            File.WriteAllText(iniFile, string.Join("\n", "[LDAPSection]",
                "LDAPSmartlinkServiceProtocol=http", "LDAPSmartlinkConnect=127.0.0.1", "LDAPSmartlinkPort=" + address.Port,
                "LDAPSmartlinkName=SmartService", "LDAPLoginName=ldap", "LDAPLoginPassword=ldap", ""));
            // The server's port is part of the key path, so hosts running at the same time get
            // separate keys.
            _registryPath = @"SOFTWARE\Renvenor\LdapTests" + address.Port;
            // The service looks up its install folder through this key's InstallPath value; all
            // four GE/CE settings below point at the same key.
            using (var key = Registry.LocalMachine.CreateSubKey(_registryPath))
            {
                key.SetValue("InstallPath", _folder);
            }

            // The service's settings (its App.config) for this run.
            var settings = new XElement("appSettings",
                new[]
                {
                    new[] { "RestApiConfigPath", iniFile },
                    new[] { "EntrapassLdapInteropServiceBaseURL", "net.pipe://localhost/EntrapassLdapTests" + address.Port },
                    new[] { "EntrapassLdapInteropServiceAddressEndpoint", "Interop" },
                    new[] { "EventsPullingIntervalInSeconds", "1" },
                    new[] { "GE64Bits", _registryPath }, new[] { "GE32Bits", _registryPath },
                    new[] { "CE64Bits", _registryPath }, new[] { "CE32Bits", _registryPath },
                    new[] { "RegKeyName", "InstallPath" }
                }.Select(pair => new XElement("add", new XAttribute("key", pair[0]), new XAttribute("value", pair[1]))));
            // The service program (006) runs under mono-service from a folder of its own, beside its
            // settings; the rest of its assemblies come from the tests' folder.
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            // The program is copied into the run's folder so that the generated program.config
            // beside it becomes its settings.
            var program = Path.Combine(_folder, "Renvenor.Entrapass.Ldap.WinService.exe");
            File.Copy(Path.Combine(bin, "Renvenor.Entrapass.Ldap.WinService.exe"), program);
            new XElement("configuration", settings).Save(program + ".config");
            // mono-service gets the run's folder as its working directory and a lock file inside
            // it, so separate runs don't share a lock.
            var start = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/mono-service.exe -d:" + _folder + " -l:" + Path.Combine(_folder, "service.lock") + " " + program)
            {
                UseShellExecute = false
            };
            // MONO_PATH lets the copied program load its other assemblies from the tests' output
            // folder.
            start.EnvironmentVariables["MONO_PATH"] = bin;
            _service = Process.Start(start);
            // Only the path is set here; the service writes the file.
            LastSyncFile = Path.Combine(_folder, "LastSync.cfg");
        }

        public int LdapPort { get; }

        public Server Server { get; }

        public string LastSyncFile { get; }

        /// <summary>
        /// Ends the service as mono-service does on a TERM signal: OnStop, then the process exits.
        /// </summary>
        public void StopService()
        {
            if (!_service.HasExited)
            {
                // kill with no signal option sends TERM, which mono-service handles by calling
                // OnStop before the process exits.
                Run("/bin/kill", _service.Id.ToString());
                // Waits at most a minute; Dispose kills the process if it is still running after
                // that.
                _service.WaitForExit(60000);
            }
        }

        /// <summary>
        /// Changes the directory as an administrator would (LDIF changes through ldapmodify).
        /// </summary>
        public void Modify(string ldif)
        {
            var input = Path.Combine(_folder, "change.ldif");
            File.WriteAllText(input, ldif);
            Run("/usr/bin/ldapmodify", "-x -H ldap://127.0.0.1:" + LdapPort + " -D " + BindDn + " -w secret -f " + input);
        }

        /// <summary>
        /// UTC time as yyyyMMddHHmmss followed by Z, the form of LDAP generalized time.
        /// </summary>
        public static string Now => DateTime.UtcNow.ToString("yyyyMMddHHmmss") + "Z";

        /// <summary>
        /// Calls the server as admin; the answer's root element, or null for a failed call.
        /// </summary>
        public XElement Call(string method, string path, string body = null)
        {
            var client = new WebClient();
            // The login is outside the try block, so a failed login throws instead of returning
            // null.
            if (_sessionKey == null)
            {
                var login = XElement.Parse(client.DownloadString(Server.SmartServiceAddress + "/Login?username=admin&password=admin"));
                _sessionKey = (string)login.Element("SessionKey");
            }

            // Every call carries the cached session key as the sdkey parameter.
            var uri = Server.SmartServiceAddress + "/" + path + "?sdkey=" + _sessionKey;
            try
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/xml";
                // GET uses DownloadString; any other method uploads the body, or an empty string
                // when body is null. Any WebException, including an error status, makes the call
                // return null.
                return XElement.Parse(method == "GET" ? client.DownloadString(uri) : client.UploadString(uri, method, body ?? string.Empty));
            }
            catch (WebException)
            {
                return null;
            }
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            // Polls every 250 ms for up to 90 seconds, then throws a TimeoutException naming what
            // was awaited.
            var until = DateTime.UtcNow.AddSeconds(90);
            while (!condition())
            {
                if (DateTime.UtcNow > until)
                {
                    throw new TimeoutException("Waited in vain for " + what);
                }

                Thread.Sleep(250);
            }
        }

        private static int FreePort()
        {
            // Binds to port 0 so the system picks an unused loopback port, then releases it for
            // slapd.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static void Run(string program, string arguments)
        {
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                // Both streams are read to the end before the exit code is checked, so their
                // combined text can go into the exception message.
                var error = process.StandardError.ReadToEnd() + process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(program + " failed: " + error);
                }
            }
        }

        public void Dispose()
        {
            // The service is stopped first, so it doesn't log errors while the server and slapd
            // shut down; it is killed only if the TERM stop timed out.
            StopService();
            if (!_service.HasExited)
            {
                _service.Kill();
            }

            Server.Dispose();
            _slapd.Kill();
            _slapd.WaitForExit();
            // Passing false means a key that is already gone raises no exception.
            Registry.LocalMachine.DeleteSubKeyTree(_registryPath, false);
            Directory.Delete(_folder, true);
        }
    }
}
