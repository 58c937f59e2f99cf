/*
 * Fills the About page's read-only properties once, at construction, from the assembly's metadata
 * and from the configuration service.
 */
using System.Reflection;
using ApplicationFramework;
using Renvenor.Entrapass.Ldap.SystemTray.Configuration;
using Renvenor.Entrapass.Ldap.SystemTray.Extensions;

namespace Renvenor.Entrapass.Ldap.SystemTray.ViewModels
{
    /// <summary>
    /// The About page: the program's title and version, and the support details that the settings
    /// hold under the Constants keys.
    /// </summary>
    public class AboutViewModel : ViewModelBase
    {
        public AboutViewModel(IAppConfigService configService)
        {
            // GetExecutingAssembly gives the assembly that holds this view model, so the title and
            // version are those of that assembly.
            var assembly = Assembly.GetExecutingAssembly();
            Title = assembly.GetAssemblyTitle();
            // Version.ToString joins the defined components with dots, for example 2.5.0.0.
            Version = assembly.GetName().Version.ToString();
            // Values come straight from the configuration; whatever Get returns for a missing key
            // is shown as it is.
            Copyright = configService.Get(Constants.Copyright);
            EMail = configService.Get(Constants.EMail);
            TechnicalSupport = configService.Get(Constants.TechnicalSupport);
            WebSite = configService.Get(Constants.WebSite);
            Workstation = configService.Get(Constants.Workstation);
        }

        public string Title { get; private set; }
        public string Version { get; private set; }
        public string Copyright { get; private set; }
        public string EMail { get; private set; }
        public string TechnicalSupport { get; private set; }
        public string WebSite { get; private set; }
        public string Workstation { get; private set; }
    }
}
