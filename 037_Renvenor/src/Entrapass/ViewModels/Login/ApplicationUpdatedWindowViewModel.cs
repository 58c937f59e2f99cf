/*
 * Relaunches the out-of-browser application after an update by finding its launcher id and
 * starting it again through COM automation. The command property hands RestartApplication to
 * CommandProvider. The method builds the path of an index file named after the current host under
 * the user's local profile and reads it line by line through a FileSystemObject. It takes the id
 * from the first line whose URL matches the current source, then closes the window and runs
 * sllauncher.exe with "id.host" on the dispatcher.
 */
using System;
using System.IO;
using System.Runtime.InteropServices.Automation;
using System.Windows;
using System.Windows.Input;
using Renvenor.Entrapass.Framework.Helpers;
using Indeed.Utils;

namespace Renvenor.Entrapass.ViewModels.Login
{
    public class ApplicationUpdatedWindowViewModel : ChildWindowViewModelBase
    {
        public ICommand RestartApplicationCommand
        {
            get { return CommandProvider.Get("RestartApplicationCommand", RestartApplication); }
        }

        private void RestartApplication()
        {
            LogHelper.WriteLog("RestartApplication button clicked");
            // The shell is created before the lookup and is disposed only inside the dispatched
            // action, after Run has started the launcher.
            dynamic shell = AutomationFactory.CreateObject("WScript.Shell");
            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            LogHelper.WriteLog("AppData directory : "+appDataDir);
            string appId = null;

            LogHelper.WriteLog("Creating FileSystemObject");
            using (dynamic fs = AutomationFactory.CreateObject("Scripting.FileSystemObject"))
            {
                LogHelper.WriteLog("Host : " + Application.Current.Host.Source.Host);
                try
                {
                    LogHelper.WriteLog("Before setting pathToOpen");
                    // The path climbs one level from the local application data folder into
                    // LocalLow and ends with the source host name, so each host has its own index
                    // file.
                    string pathToOpen = Path.Combine(appDataDir, "..\\LocalLow\\Microsoft\\Silverlight\\OutOfBrowser\\index\\", Application.Current.Host.Source.Host);
                    // On Windows NT with a major version below 6, the index is read from directly
                    // under local application data instead of LocalLow.
                    if (Environment.OSVersion.Platform.Equals(PlatformID.Win32NT) && Environment.OSVersion.Version.Major<6)
                    {
                        LogHelper.WriteLog("OS lower than Windows 7");
                        pathToOpen = Path.Combine(appDataDir, "Microsoft\\Silverlight\\OutOfBrowser\\index\\", Application.Current.Host.Source.Host);
                    }
                    LogHelper.WriteLog("pathToOpen : " + pathToOpen);
                    // Without the index no id can be found, so the window is closed when permitted
                    // and nothing is relaunched.
                    if (!File.Exists(pathToOpen))
                    {
                        LogHelper.WriteLog("Could not open file. Application will exit and user will have to restart application manually.");
                        if (Application.Current.IsRunningOutOfBrowser && Application.Current.HasElevatedPermissions)
                            Application.Current.MainWindow.Close();
                        return;
                    }
                    // Opens the file for reading (1), does not create it when missing (false), and
                    // reads it as Unicode (-1).
                    dynamic eooiText = fs.OpenTextFile(pathToOpen, 1, false, -1);
                    LogHelper.WriteLog("File opened");
                    while (!eooiText.AtEndOfStream)
                    {
                        LogHelper.WriteLog("Reading a file entry...");
                        dynamic eooiEntry = eooiText.ReadLine();
                        LogHelper.WriteLog("Entry line : " + eooiEntry.ToString());
                        // Each entry is read as id, tab, URL; a line without a tab throws at index
                        // 1, and the catch below logs it while appId stays null.
                        dynamic eooiParts = eooiEntry.Split('\t');
                        LogHelper.WriteLog("Parts of the entry : " + eooiParts[0] + " + " + eooiParts[1]);
                        LogHelper.WriteLog("Comparing with the current host");
                        // Matches the full source URL, not just the host used for the file name;
                        // the first matching line wins.
                        if (eooiParts[1] == Application.Current.Host.Source.ToString())
                        {
                            LogHelper.WriteLog("Match found for the appId");
                            appId = eooiParts[0];
                            break;
                        }
                    }
                }
                catch(Exception ex)
                {
                    LogHelper.WriteLog("Error getting the appId. Message : " + ex.Message);
                    if (ex.InnerException is Exception)
                        LogHelper.WriteLog("InnerException : " + ex.InnerException.Message);
                }
            }
            LogHelper.WriteLog("appId :" + appId);
            // Null or whitespace here means the lookup threw or no line matched.
            if (!String.IsNullOrWhiteSpace(appId))
            {
                // Closing needs both out-of-browser mode and elevated permissions; otherwise the
                // relaunch still runs with the window open.
                if (Application.Current.IsRunningOutOfBrowser && Application.Current.HasElevatedPermissions)
                {
                    LogHelper.WriteLog("Closing the application.");
                    Application.Current.MainWindow.Close();
                }
                else
                    LogHelper.WriteLog("Insuffisent privilege to close the application.");
                // Quotes are removed from the id so it cannot break the quoted argument; id abc
                // and host h give the argument "abc.h".
                string shellCommand = String.Format(@"""{0}\Microsoft Silverlight\sllauncher.exe"" ""{1}.{2}""",
                    shell.ExpandEnvironmentStrings("%PROGRAMFILES%"),
                    appId.Replace("\"", String.Empty),
                    Application.Current.Host.Source.Host);

                DispatcherHelper.SafeDispatch(() =>
                                                  {
                                                      // Window style 1 shows the launcher normally, and
                                                      // false returns without waiting for it to exit.
                                                      shell.Run(shellCommand, 1, false);
                                                      ((IDisposable)shell).Dispose();
                                                  }
                    );
            }
            else
                LogHelper.WriteLog("appId not found, cannot restart the application.");
        }
    }
}
