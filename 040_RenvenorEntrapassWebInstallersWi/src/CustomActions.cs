/*
 * Holds the installer's custom actions, which Windows Installer calls in the order set up by the
 * action list in BuildMsi. Deferred, elevated actions read their inputs from
 * session.CustomActionData, because deferred actions cannot read ordinary session properties;
 * DefaultBindings runs immediately and writes a session property instead. On a fresh install the
 * chain is: back up any existing Web.config, copy the site files over it, copy the saved
 * appSettings values back into the new Web.config, then run aspnet_regiis. Every action logs a
 * banner, turns any exception into a logged ActionResult.Failure, and with Return.check that
 * failure stops the install; DefaultBindings instead falls back to a default and reports Success.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Xml.Linq;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Web.Administration;

namespace Renvenor.Entrapass.Web.Installers.Windows.Server
{
    public class CustomActions
    {
        /// <summary>
        /// Checks the World Wide Web Publishing service on the local machine and starts it only if
        /// it is not already running, then waits up to 10 seconds for it to report Running.
        /// </summary>
        [CustomAction]
        public static ActionResult WakeIisServiceUp(Session session)
        {
            const string serviceName = "w3svc";

            session.Log("===================WAKING w3svc SERVICE UP!===================");

            try
            {
                var w3wpService = new ServiceController(serviceName)
                {
                    MachineName = "."
                };

                if (w3wpService.Status != ServiceControllerStatus.Running)
                {
                    session.Log("The w3svc wasn't running. Starting the service...");
                    w3wpService.Start();
                    // WaitForStatus throws System.ServiceProcess.TimeoutException when the 10
                    // seconds pass, so a slow start lands in the catch and fails the install.
                    w3wpService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                }

                session.Log("===========================SUCCESS!===========================");
                return ActionResult.Success;
            }
            catch (Exception exception)
            {
                // The null-conditional keeps an exception without an inner exception from throwing
                // again inside the handler.
                session.Log($"{exception.Message} {exception.InnerException?.Message}");
                session.Log("===========================FAILURE!===========================");
                return ActionResult.Failure;
            }
        }

        /// <summary>
        /// Saves the current Web.config as Web.config.bak in INSTALLDIR, overwriting any older
        /// backup, so that its settings survive the file copy that runs after it. On a fresh
        /// install there is no Web.config, so nothing is copied and the action still succeeds.
        /// </summary>
        [CustomAction]
        public static ActionResult BackupWebConfig(Session session)
        {
            session.Log("==========================BackupWebConfig==========================");

            try
            {
                var webConfigPath = Path.Combine(session.CustomActionData["INSTALLDIR"], "Web.config");
                session.Log("* Path to Web.config: {0}",
                    webConfigPath);

                if (File.Exists(webConfigPath))
                {
                    File.Copy(webConfigPath, webConfigPath + ".bak", true);
                }

                session.Log("===========================SUCCESS!===========================");
                return ActionResult.Success;
            }
            catch (Exception exception)
            {
                session.Log($"{exception.Message}");
                session.Log("===========================FAILURE!===========================");
                return ActionResult.Failure;
            }
        }

        /// <summary>
        /// Runs after the new site files are copied. When a Web.config.bak exists, it copies the
        /// backed-up appSettings values into the new Web.config and then deletes the backup. If
        /// there is no backup, nothing changes.
        /// </summary>
        [CustomAction]
        public static ActionResult WebConfigTransformFromBak(Session session)
        {
            session.Log("==========================WEB.CONFIG==========================");

            try
            {
                var webConfigPath = Path.Combine(session.CustomActionData["INSTALLDIR"], "Web.config");
                session.Log("* Path to Web.config: {0}",
                    webConfigPath);
                var webConfigBakPath = Path.Combine(session.CustomActionData["INSTALLDIR"], "Web.config.bak");
                session.Log("* Path to Web.config.bak: {0}",
                    webConfigBakPath);

                if (File.Exists(webConfigBakPath))
                {
                    UpdateWebConfig(session, webConfigPath, webConfigBakPath);
                    // Deleted only after the merge succeeds; if UpdateWebConfig throws, the backup
                    // stays on disk and the action returns Failure.
                    File.Delete(webConfigBakPath);
                }

                session.Log("===========================SUCCESS!===========================");
                return ActionResult.Success;
            }
            catch (Exception exception)
            {
                session.Log($"{exception.Message}");
                session.Log("===========================FAILURE!===========================");
                return ActionResult.Failure;
            }
        }

        /// <summary>
        /// Walks every add element under the new file's appSettings and replaces its value with the
        /// backup's value for the same key. Keys that end in "Version" are skipped, so version
        /// values always come from the newly installed file. Keys found only in the backup are
        /// dropped, and keys found only in the new file keep their shipped values. Example: new
        /// file ApiUrl="a" and AppVersion="2", backup ApiUrl="b" and AppVersion="1", result
        /// ApiUrl="b" and AppVersion="2".
        /// </summary>
        private static void UpdateWebConfig(Session session, string webConfigPath, string webConfigBakPath)
        {
            var webConfig = GetWebConfig(webConfigPath);
            // The backup entries are put in a list once, so each key lookup below searches that
            // list instead of the XML tree.
            var webConfigBak = GetWebConfig(webConfigBakPath).AppSettings.Descendants().Where(e => e.Name == "add").ToList();

            foreach (var appSetting in webConfig.AppSettings.Descendants().Where(e => e.Name == "add"))
            {
                // EndsWith here is case-sensitive, so "AppVersion" is skipped but "appversion" is
                // merged.
                if (appSetting.Attribute("key") != null && !appSetting.Attribute("key").Value.EndsWith("Version"))
                {
                    // An entry that has a key but no value attribute throws a
                    // NullReferenceException here, and that makes WebConfigTransformFromBak fail.
                    session.Log($"Setting: Key = {appSetting.Attribute("key").Value}, Value = {appSetting.Attribute("value").Value}");

                    // If the backup repeats a key, its first occurrence wins.
                    var backup = webConfigBak.FirstOrDefault(e => e.Attribute("key") != null && e.Attribute("key").Value == appSetting.Attribute("key").Value);

                    if (backup != null)
                    {
                        session.Log(
                            $"Key {appSetting.Attribute("key").Value} found in the web.config backup. Overwriting Value with {backup.Attribute("value").Value}");

                        appSetting.Attribute("value").Value = backup.Attribute("value").Value;
                    }
                }
            }

            try
            {
                // The merged document replaces Web.config in place; a failure is rethrown with
                // only its message, and the calling action logs it and fails.
                webConfig.Document.Save(webConfigPath);
            }
            catch (Exception ex)
            {
                throw new Exception($"Cannot update web.config. Reason: {ex.Message}");
            }
        }

        /// <summary>
        /// Loads a config file for editing. It throws if the file is missing, if it has no root, or
        /// if appSettings is not a direct child of the root. It clears the read-only attribute
        /// first so that a later Save or Delete of the same path can succeed.
        /// </summary>
        private static WebConfig GetWebConfig(string webConfigPath)
        {
            if (!File.Exists(webConfigPath))
            {
                throw new Exception($"The web.config does not exist at the specified location: '{webConfigPath}'.");
            }

            var attributes = File.GetAttributes(webConfigPath);
            if ((attributes & FileAttributes.ReadOnly) == (FileAttributes.ReadOnly))
            {
                File.SetAttributes(webConfigPath, attributes & ~FileAttributes.ReadOnly);
            }

            var doc = XDocument.Load(webConfigPath);
            if (doc.Root == null)
            {
                throw new Exception("web.config root is corrupted.");
            }

            // Element finds only a direct child, so an appSettings element nested deeper, for
            // example inside a location element, is not found and causes the throw below.
            var appSettings = doc.Root.Element("appSettings");

            if (appSettings == null)
            {
                throw new Exception("appSettings missing in web.config.");
            }

            return new WebConfig
            {
                Document = doc,
                AppSettings = appSettings
            };
        }

        /// <summary>
        /// Runs aspnet_regiis.exe -i from the runtime directory of the process hosting the action
        /// and waits up to 30 seconds. The result depends only on whether the process could be
        /// started: a timeout or a nonzero exit code still returns Success.
        /// </summary>
        [CustomAction]
        public static ActionResult RegisterIis(Session session)
        {
            session.Log("========================ASP.NET REGIIS========================");

            try
            {
                // GetRuntimeDirectory gives the folder of the CLR loaded in the custom action
                // host, so the 32-bit or 64-bit copy of the tool is chosen by that process's
                // bitness.
                var aspNetRegIisPath = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "aspnet_regiis.exe");
                session.Log("* Path to aspnet_regiis.exe: {0}",
                    aspNetRegIisPath);

                Process.Start(new ProcessStartInfo
                    {
                        FileName = aspNetRegIisPath,
                        Arguments = "-i"
                    }).WaitForExit(30 * 1000);
                session.Log("===========================SUCCESS!===========================");
                return ActionResult.Success;
            }
            catch (Exception exception)
            {
                session.Log($"{exception.Message}");
                session.Log("===========================FAILURE!===========================");
                return ActionResult.Failure;
            }
        }

        [CustomAction]
        public static ActionResult DefaultBindings(Session session)
        {
            session.Log("=======================DEFAULT BINDINGS=======================");

            try
            {
                var sites = new ServerManager().Sites;

                // if there is only one IIS Site, use it regardless of if it is the "Default Web Site"
                var site = sites.Count == 1 ? sites.First() : sites.FirstOrDefault(candidate => "Default Web Site".Equals(candidate.Name, StringComparison.OrdinalIgnoreCase));
                // Null when there are no sites, or when there are several and none is named
                // "Default Web Site" (case ignored).
                if (site == null)
                {
                    session.Log($"Could not find Default Web Site"); 
                    session.Log("===========================FAILURE!===========================");
                    return ActionResult.Failure;
                }

                var absoluteUrl = "http://localhost";
                // The first binding whose protocol is http or https wins, whichever of the two
                // comes first.
                var binding = site.Bindings.FirstOrDefault(bind => "http".Equals(bind.Protocol, StringComparison.OrdinalIgnoreCase) ||
                        "https".Equals(bind.Protocol, StringComparison.OrdinalIgnoreCase));
                if (binding != null)
                {
                    var host = string.IsNullOrEmpty(binding.Host) ? "localhost" : binding.Host;
                    absoluteUrl = $"{binding.Protocol}://{host}:{binding.EndPoint.Port}";
                }
                else
                {
                    session.Log("Could not find a HTTP binding.");
                }

                session["EntrapassWebShortcutBaseUrl"] = absoluteUrl;
                session.Log("EntraPass Web URL shortcut set to: {0}", absoluteUrl);
                session.Log("===========================SUCCESS!===========================");
                return ActionResult.Success;
            }
            catch (Exception exception)
            {
                session.Log(exception.Message);
                session.Log("===========================WARNING!===========================");
                // Uses the same default as when no binding is found, so the shortcut target is
                // never left at the placeholder value.
                session["EntrapassWebShortcutBaseUrl"] = $"http://localhost";
                return ActionResult.Success;
            }
        }

        /// <summary>
        /// Recursively copies the site files from a folder next to the MSI into INSTALLDIR,
        /// overwriting files already there. A single file that fails to copy is logged and skipped;
        /// a failure to create or list a directory fails the action.
        /// </summary>
        [CustomAction]
        public static ActionResult CopyExtraFiles(Session session)
        {
            session.Log("=======================COPY EXTRA FILES=======================");

            try
            {
                // SourceDir holds the MSI path ([OriginalDatabase]). Example: C:\Setup\Site.msi
                // gives C:\Setup\WebDir\EntrapassWeb.
                var sourceFolder = Path.Combine(Path.GetDirectoryName(session.CustomActionData["SourceDir"]), "WebDir", Constants.DestinationFolderValue);
                var destinationFolder = session.CustomActionData["DestinationFolder"];
                session.Log("* Source Folder: {0}", sourceFolder);
                session.Log("* Destination Folder: {0}", destinationFolder);

                session.Log("Recursive copy from '{0}' to '{1}'", sourceFolder, destinationFolder);
                if (!Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }
                ProcessDeepCopy(session, new DirectoryInfo(sourceFolder), destinationFolder, 1);

                session.Log("===========================SUCCESS!===========================");
                return ActionResult.Success;
            }
            catch (Exception exception)
            {
                session.Log($"{exception.Message}");
                session.Log("===========================FAILURE!===========================");
                return ActionResult.Failure;
            }
        }

        /// <summary>
        /// Copies the files at one level, then recurses into each subfolder, creating it at the
        /// destination first. depth only sets the number of tabs in the log: at depth 1 the folder
        /// line has none and each file line has one.
        /// </summary>
        private static void ProcessDeepCopy(Session session, DirectoryInfo directoryInfo, string destinationDirectoryPath, int depth)
        {
            session.Log("{1}+ Folder: {0}", destinationDirectoryPath, string.Join(string.Empty, Enumerable.Range(0, depth - 1).Select(x => "\t")));
            // Both listings are turned into lists before copying, so the recursion works from a
            // fixed snapshot of each source folder.
            foreach (var fileInfo in directoryInfo.EnumerateFiles("*.*", SearchOption.TopDirectoryOnly).ToList())
            {
                var destinationFilePath = Path.Combine(destinationDirectoryPath, fileInfo.Name);
                session.Log("{1}- File {0}", destinationFilePath, string.Join(string.Empty, Enumerable.Range(0, depth).Select(x => "\t")));
                try
                {
                    File.Copy(fileInfo.FullName, destinationFilePath, true);
                }
                catch (Exception exception)
                {
                    // The error is only logged, so the install goes on with that file missing or
                    // left at its old version.
                    session.Log("ERROR: Cannot copy file '{0}' - Reason: {1}.", destinationFilePath, exception.Message);
                }
            }

            foreach (var subDirectoryInfo in directoryInfo.EnumerateDirectories("*", SearchOption.TopDirectoryOnly).ToList())
            {
                var destinationSubDirectoryPath = Path.Combine(destinationDirectoryPath, subDirectoryInfo.Name);
                if (!Directory.Exists(destinationSubDirectoryPath))
                {
                    Directory.CreateDirectory(destinationSubDirectoryPath);
                }
                ProcessDeepCopy(session, subDirectoryInfo, destinationSubDirectoryPath, depth + 1);
            }
        }
        
        /// <summary>
        /// Runs only on a full uninstall that is not part of an upgrade. It deletes the whole
        /// INSTALLDIR tree, including files Windows Installer does not track, such as those placed
        /// by CopyExtraFiles.
        /// </summary>
        [CustomAction]
        public static ActionResult DeleteDestinationFolder(Session session)
        {
            session.Log("===========DELETE DESTINATION FOLDER (IF IT EXISTS)===========");

            try
            {
                var destinationFolder = session.CustomActionData["INSTALLDIR"];
                session.Log("* Destination Folder: {0}", destinationFolder);

                if (Directory.Exists(destinationFolder))
                {
                    Directory.Delete(destinationFolder, true);
                }
                session.Log("===========================SUCCESS!===========================");
                return ActionResult.Success;
            }
            catch (Exception exception)
            {
                session.Log($"{exception.Message}");
                session.Log("===========================FAILURE!===========================");
                return ActionResult.Failure;
            }
        }
    }
}
