using System.Diagnostics;

namespace Renvenor.Entrapass.Ldap.SystemTray.Interop
{
    /// <summary>
    /// Runs a command line through cmd with the elevation verb, so Windows may prompt for
    /// administrator rights.
    /// </summary>
    public static class ShellCommandHelper
    {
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
            Process.Start(procInfo);
        }
    }
}
