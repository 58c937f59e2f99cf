/*
 * Runs a ServiceCoreBootstrapper as a Windows service. The constructor builds the bootstrapper
 * from the last-sync file path, and the service controller's start and stop requests go straight
 * to its Start and Stop.
 */
using System.ComponentModel;
using System.ServiceProcess;
using Renvenor.Entrapass.Ldap.WinService.Core;

namespace Renvenor.Entrapass.Ldap.WinService
{
    public class EntrapassLdapWinService : ServiceBase
    {
        private readonly ServiceCoreBootstrapper _bootStrap;
        private readonly string _lastSyncFilePath;
        private IContainer components;

        public EntrapassLdapWinService(string lastSyncFilePath)
        {
            _lastSyncFilePath = lastSyncFilePath;
            // The bootstrapper is created in the constructor, before OnStart can run, and receives
            // the path unchanged.
            _bootStrap = new ServiceCoreBootstrapper(_lastSyncFilePath);
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            _bootStrap.Start();
        }

        protected override void OnStop()
        {
            _bootStrap.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This name matches the ServiceName that ProjectInstaller registers, so rename both
        /// together.
        /// </summary>
        private void InitializeComponent()
        {
            ServiceName = "EpServiceLDAP";
        }
    }
}
