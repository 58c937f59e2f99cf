/*
 * Supplies the version strings and the server address shown by the version control. The web
 * version is computed once in the constructor from the executing assembly. The other values are
 * read from the current smart service operator and login options each time they are accessed.
 */
using Nevron.Nov.UI;
using System;
using System.Reflection;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.Business.Services;
using Renvenor.Entrapass.Web.UI.NativeWindow;

namespace Renvenor.Entrapass.Web.UI.Main.Options
{
    public class OptionsSoftwareVersionControlViewModel : ViewModelBase
    {
        public OptionsSoftwareVersionControlViewModel()
        {
            Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            EntraPassWebVersion = string.Format("{0}.{1:00}.{2:00}", assemblyVersion.Major, assemblyVersion.Minor, assemblyVersion.Build) + (assemblyVersion.Revision == 0 ? string.Empty : string.Format(".{0}", assemblyVersion.Revision));
        }

        public string SmartServiceVersion => this.ApplicationContext.SmartService.Operator.SmartServiceVersion;
        public string SmartlinkVersion => this.ApplicationContext.SmartService.Operator.SmartlinkVersion;
        public string ServerVersion => this.ApplicationContext.SmartService.Operator.ServerVersion;
        public string EntraPassWebVersion { get; private set; }
        /// <summary>
        /// Produces "ConnectionName (absolute URI)", combining the operator's connection name with
        /// the URI from the login options.
        /// </summary>
        public string SmartServiceAddressUrl => this.ApplicationContext.SmartService.Operator.ConnectionName + " (" + this.ApplicationContext.SmartService.LoginOptions.System.Uri.AbsoluteUri + ")";
    }
}
