/*
 * Registers the EpServiceLDAP service when an installer host processes this assembly.
 * RunInstaller(true) lets the host discover the class, and InitializeComponent adds one process
 * installer and one service installer.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Renvenor.Entrapass.Ldap.WinService
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }


        private void InitializeComponent()
        {
            this.EntrapassLdapProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.EntrapassLdapServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // EntrapassLdapProcessInstaller
            this.EntrapassLdapProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalService;
            this.EntrapassLdapProcessInstaller.Password = null;
            this.EntrapassLdapProcessInstaller.Username = null;
            // EntrapassLdapServiceInstaller
            this.EntrapassLdapServiceInstaller.Description = "EntraPass LDAP Service";
            this.EntrapassLdapServiceInstaller.DisplayName = "EpServiceLDAP";
            this.EntrapassLdapServiceInstaller.ServiceName = "EpServiceLDAP";
            // ProjectInstaller
            this.Installers.AddRange(new Installer[] {
            this.EntrapassLdapProcessInstaller,
            this.EntrapassLdapServiceInstaller});

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.ServiceProcess.ServiceProcessInstaller EntrapassLdapProcessInstaller;
        private System.ServiceProcess.ServiceInstaller EntrapassLdapServiceInstaller;
    }
}
