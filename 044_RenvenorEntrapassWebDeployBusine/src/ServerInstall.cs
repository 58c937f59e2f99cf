/*
 * Installer run in two phases that deploys a web application into IIS. OnBeforeInstall opens the
 * log in the TargetDir folder, probes for IIS 7 support and, on older IIS, creates the pool and
 * virtual directory. OnAfterInstall copies files from SourceDir, makes a desktop shortcut,
 * rewrites Web.config from the service parameters, finishes the IIS setup, runs aspnet_regiis and
 * closes the log. The IIS flag and access object chosen in the first phase are fields read in the
 * second, so OnBeforeInstall must run first on the same instance. The shortcut, Web.config, IIS
 * and registration steps each catch and log their own failures.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Renvenor.Entrapass.WebDeploy.Business.Helpers;
using Renvenor.Entrapass.WebDeploy.Business.IISManager;

namespace Renvenor.Entrapass.WebDeploy.Business
{
    [RunInstaller(true)]
    public class ServerInstall : Installer
    {
        private bool IsIISVersion7OrNewer;

        private IIS6Access iis6Access;
        private IIS7Access iis7Access;

        private string WwwRoot
        {
            // With _driveLetter "C" this gives "C:\inetpub\wwwroot", and InstallFolder below
            // becomes "C:\inetpub\wwwroot\EntrapassWeb".
            get { return Path.GetFullPath(Path.Combine(_driveLetter + ":" + Path.DirectorySeparatorChar, "inetpub", "wwwroot")); }
        }

        private string InstallFolder
        {
            get { return Path.Combine(WwwRoot, "EntrapassWeb"); }
        }

        private string SourceDir
        {
            get { return Context.Parameters["SourceDir"]; }
        }

        private string _driveLetter = "C";

        public ServerInstall()
        {

        }

        private string CombineInstallFolderAndFile(string fileName)
        {
            return Path.Combine(InstallFolder, fileName);
        }

        protected override void OnBeforeInstall(IDictionary savedState)
        {
            base.OnBeforeInstall(savedState);
            // Opened first because WriteLog drops messages until the log is open; Init(path)
            // overwrites an earlier InstallLog.txt.
            LogHelper.Init(Path.Combine(Context.Parameters["TargetDir"], "InstallLog.txt"));

            // Also creates the iis6Access or iis7Access object that the rest of the install uses.
            IsIISVersion7OrNewer = CheckIISVersion();

            LogHelper.WriteLog("Installation started.");

            if (!IsIISVersion7OrNewer)
            {
                // IIS6Access methods log their own failures, so these catches only see exceptions
                // raised outside them, and only in that case does the return skip the virtual
                // directory.
                try
                {
                    iis6Access.CreateAppPool("IIS://Localhost/W3SVC/AppPools", "EntrapassAppPool");
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog("Cannot create Entrapass AppPool. Reason : " + ex.Message);
                    return;
                }
                try
                {
                    // The virtual directory created under site 1 here is the node that
                    // OnAfterInstall later turns into an application.
                    iis6Access.CreateVDir("IIS://Localhost/W3SVC/1/Root", "EntrapassWeb", InstallFolder);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog("Cannot create Entrapass Virtual directory. Reason : " + ex.Message);
                }
            }
        }

        private void RegisterIIS()
        {
            try
            {
                // The running runtime's directory, so aspnet_regiis.exe matches the framework
                // version executing this installer.
                string runtime = RuntimeEnvironment.GetRuntimeDirectory();

                string processPath = Path.Combine(runtime, "aspnet_regiis.exe");

                LogHelper.WriteLog("Starting RegisterIIS process located in " + processPath);

                var process = Process.Start(new ProcessStartInfo
                    {
                        FileName = processPath,
                        Arguments = "-i"
                    });
                // Waits at most 30 seconds; after that the install goes on, and the success line
                // is written whether or not the tool has finished.
                process.WaitForExit(30000);
                LogHelper.WriteLog("IIS registered.");
            }
            catch
            {
                LogHelper.WriteLog("Unable to start the process aspnet_regiis.exe.");
            }
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            base.OnAfterInstall(savedState);

            LogHelper.WriteLog("Source dir : " + SourceDir);
            var entrapassWebFolder = new DirectoryInfo(SourceDir);

            // Files are copied before the shortcut, which takes its icon from the install folder,
            // and before Web.config is read from there.
            ProcessDirectoryCopy(entrapassWebFolder, InstallFolder);

            ProcessDesktopShortcut();

            var webConfigPath = CombineInstallFolderAndFile("Web.config");

            try
            {
                var srvAddress = Context.Parameters["serviceaddress"].Replace("https", "").Replace("http", "").Replace(":", "").Replace("/", "");
                var srvPort = Context.Parameters["serviceport"];
                var srvSecurity = Context.Parameters["servicesecurity"];
                var srvName = Context.Parameters["servicename"];

                // For address "server01" and port "8443" this gives "server01:8443"; an empty or
                // missing port leaves the address alone.
                var fullUrl = string.IsNullOrEmpty(srvPort) ? srvAddress : srvAddress + ":" + srvPort;

                if (string.IsNullOrEmpty(srvAddress))
                {
                    LogHelper.WriteLog("Server address is empty.");
                }

                var configDoc = XDocument.Load(webConfigPath);

                if (configDoc.Root != null)
                {
                    var appSettings = configDoc.Root.Element("appSettings");

                    if (appSettings != null)
                    {
                        var configs = appSettings.Descendants().ToList();

                        if (configs.Count == 0)
                        {
                            LogHelper.WriteLog("No configuration node in appSetting node.");
                        }
                        else
                        {
                            try
                            {
                                var endPointElement = configs.First(e => e.Name == "add" && e.Attribute("key").Value == "EndPointAddress");
                                endPointElement.Attribute("value").Value = srvSecurity + "://" + fullUrl + "/" + srvName;
                            }
                            catch (Exception ex)
                            {
                                LogHelper.WriteLog("EndPointAddress attribute or Value attribute missing in web.config : " + ex.Message + ".");
                            }

                            try
                            {
                                // Removes add entries whose key contains "mock" or "ignore" in any
                                // letter case, such as "UseMockData". The filter runs fully before
                                // any removal, so one add element without a key attribute throws
                                // and no entry is removed.
                                configs.Where(element => element.Name == "add"
                                    && (
                                        element.Attribute("key").Value.ToLower().Contains("mock")
                                        ||
                                        element.Attribute("key").Value.ToLower().Contains("ignore")
                                    )).ToList().ForEach(el => el.Remove());
                            }
                            catch (Exception ex)
                            {
                                LogHelper.WriteLog("Can't remove some nodes from config file : " + ex.Message + ".");
                            }
                        }
                    }
                    else
                    {
                        LogHelper.WriteLog("appSettings missing in web.config.");
                    }
                }
                else
                {
                    LogHelper.WriteLog("web.config root is corrupted.");
                }

                // Saved even when the root or appSettings check failed, in which case the file is
                // written back with no edits.
                configDoc.Save(webConfigPath);
                LogHelper.WriteLog("web.config saved successfully.");
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Cannot set SmartService address. Reason : " + ex.Message);
            }

            try
            {
                if (!IsIISVersion7OrNewer)
                {
                    // This path is the virtual directory made in OnBeforeInstall under site 1.
                    iis6Access.AssignVDirToAppPool("IIS://Localhost/W3SVC/1/Root/EntrapassWeb", "EntrapassAppPool");
                }
                else
                {
                    // On IIS 7 the pool and application are created here, after the files exist,
                    // under the first site in the Sites collection.
                    iis7Access.CreateAppPool("EntrapassAppPool");
                    iis7Access.CreateWebApplication(0, "/EntrapassWeb", InstallFolder, "EntrapassAppPool");
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Cannot assign Entrapass Virtual directory to Entrapass AppPool. Reason : " + ex.Message);
            }

            RegisterIIS();
            LogHelper.WriteLog("Installation finished.");
            // Closing flushes the log; any later WriteLog calls in this process are dropped.
            LogHelper.Close();
        }

        private void ProcessDesktopShortcut()
        {
            LogHelper.WriteLog("Creating shortcut...");
            var desktopFolder = Context.Parameters["DesktopFolder"];
            try
            {
                var shell = new IWshRuntimeLibrary.WshShell();
                // Uses the Windows Script Host COM object to write the .lnk; a missing
                // DesktopFolder parameter makes Path.Combine throw, and the catch logs it.
                var shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(Path.Combine(desktopFolder, "Entrapass Web.lnk"));

                shortcut.TargetPath = "http://localhost/entrapassweb";
                shortcut.Description = "Entrapass Web";
                shortcut.IconLocation = CombineInstallFolderAndFile("app.ico");

                shortcut.Save();
                LogHelper.WriteLog("Shortcut created.");
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Unable to create the shortcut. Reason : " + ex.Message);
            }
        }

        private void ProcessDirectoryCopy(DirectoryInfo directoryInfo, string destinationDirectoryPath)
        {
            LogHelper.WriteLog("Processing path : " + destinationDirectoryPath);
            var subDirectories = directoryInfo.EnumerateDirectories().ToList();
            // .msi files in the source are not copied.
            var files = directoryInfo.EnumerateFiles().Where(item => item.Extension.ToLower() != ".msi").ToList();

            if (files.Count > 0)
            {
                foreach (var fileInfo in files)
                {
                    LogHelper.WriteLog("Copy of file " + fileInfo.FullName + " To " + CombineInstallFolderAndFile(Path.Combine(destinationDirectoryPath, fileInfo.Name)));
                    try
                    {
                        // destinationDirectoryPath is already absolute, so Path.Combine inside
                        // CombineInstallFolderAndFile returns it unchanged, e.g.
                        // "C:\inetpub\wwwroot\EntrapassWeb\app.ico". Existing files are
                        // overwritten; a failed copy is logged and the loop goes on.
                        File.Copy(fileInfo.FullName, CombineInstallFolderAndFile(Path.Combine(destinationDirectoryPath, fileInfo.Name)), true);
                    }
                    catch
                    {
                        LogHelper.WriteLog("Cannot copy or owerwrite file.");
                    }
                }
            }

            if (subDirectories.Count > 0)
            {
                foreach (var subDirectoryInfo in subDirectories)
                {
                    // Each level's files are copied before recursing depth-first into its
                    // subfolders, each created first if missing.
                    var subDirectory = Path.Combine(destinationDirectoryPath, subDirectoryInfo.Name);
                    if (!Directory.Exists(subDirectory))
                    {
                        Directory.CreateDirectory(subDirectory);
                    }
                    ProcessDirectoryCopy(subDirectoryInfo, subDirectory);
                }
            }
        }

        private bool CheckIISVersion()
        {
            var isIIS7Compatible = false;
            try
            {
                LogHelper.WriteLog("Testing IIS 7 Compatibility...");
                var iis7Access = new IIS7Access();
                // Both IIS7Access calls catch their own errors, so the IIS 6 branch is taken only
                // when constructing IIS7Access throws; a pool named "Test" is created and removed
                // as a side effect.
                iis7Access.CreateAppPool("Test");
                iis7Access.DeleteAppPool("Test");
                isIIS7Compatible = true;
                LogHelper.WriteLog("Install will run on IIS 7 Compatibility.");
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Install will run on IIS 6 Compatibility. Reason : " + ex.Message);
                isIIS7Compatible = false;
            }

            try
            {
                if (isIIS7Compatible)
                {
                    // A second ServerManager is built for the rest of the install; the probe
                    // instance above is a local and is discarded.
                    iis7Access = new IIS7Access();
                }
                else
                {
                    iis6Access = new IIS6Access();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Cannot initialize IIS Access. Reason : " + ex.Message);
            }

            return isIIS7Compatible;
        }

        private void DeleteWebDeployFiles()
        {
            try
            {
                // File.Delete does not throw for a missing file, so only access or path errors
                // reach the catch.
                File.Delete(CombineInstallFolderAndFile("Renvenor.Entrapass.WebDeploy.Business.exe"));
                File.Delete(CombineInstallFolderAndFile("Renvenor.Entrapass.WebDeploy.Business.exe.config"));
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Cannot delete temporary installation files. This doesn't mean the installation failed. Reason : " + ex.Message);
            }
        }
    }
}
