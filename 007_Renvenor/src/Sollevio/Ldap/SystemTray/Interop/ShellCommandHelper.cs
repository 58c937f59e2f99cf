using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Renvenor.Entrapass.Ldap.SystemTray.Interop
{
    /// <summary>
    /// Runs a command line through cmd with the elevation verb, so Windows may prompt for
    /// administrator rights.
    /// </summary>
    public static class ShellCommandHelper
    {
        // Win32 ERROR_CANCELLED, raised when the user declines the elevation prompt.
        private const int ErrorCancelled = 1223;
        public static void Execute(string command)
        {
            var procInfo = new ProcessStartInfo("cmd.exe")
            {
                UseShellExecute = true,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Arguments = "/C " + command,
                Verb = "runas",
            };

            // Returns without waiting for the command to finish.
            // A declined elevation prompt is raised as the InvalidOperationException that callers
            // catch, with the Win32Exception inside, as ServiceController reports its failures.
            try
            {
                Process.Start(procInfo);
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == ErrorCancelled)
            {
                throw new InvalidOperationException(ex.Message, ex);
            }
        }
    }
}
