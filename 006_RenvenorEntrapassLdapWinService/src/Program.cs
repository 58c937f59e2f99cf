/*
 * Entry point that places LastSync.cfg beside the executable and hands a single service instance
 * to the service control manager.
 */
using System;
using System.IO;
using System.ServiceProcess;

namespace Renvenor.Entrapass.Ldap.WinService
{
    static class Program
    {
        static void Main()
        {
            // The base directory keeps the path independent of the process's working directory.
            string lastSyncCfgPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LastSync.cfg");

            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new EntrapassLdapWinService(lastSyncCfgPath)
            };
            // Blocks until the services stop.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
