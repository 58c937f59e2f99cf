/*
 * Takes the SiteModel from the given SiteFormViewModel when it is constructed and exposes it
 * through a public property that can later be replaced.
 */
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Controls
{
    public class SiteInformationViewModel : ViewModelBase
    {
	    public SiteInformationViewModel(SiteFormViewModel siteFormViewModel)
	    {
			SiteModel = siteFormViewModel.SiteModel;
	    }

        public SiteModel SiteModel { get; set; }
	}
}
