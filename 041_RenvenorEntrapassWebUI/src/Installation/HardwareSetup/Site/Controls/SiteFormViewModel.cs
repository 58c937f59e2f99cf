/*
 * Holds the site being edited and its SiteInfoContext. Context flags and name titles are derived
 * values: each getter calls GetProperty but returns a value computed from the context or from
 * SiteModel, and setters only go through SetProperty. The async methods call the site service to
 * load info labels, save them and update the site. SiteInfoLabelModelList is set only when
 * GetConnectionInformationLabelNames completes, so saving the labels depends on that load having
 * run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Controls
{
    public class SiteFormViewModel : ViewModelBase
    {
        private readonly SiteInfoContext context;

        public SiteFormViewModel(SiteModel model, SiteInfoContext context)
        {
            SiteModel = model;
            this.context = context;
        }

        public bool IsConfigurationContext
        {
            get
            {
                GetProperty<bool>();
                return context == SiteInfoContext.Configuration;
            }
            set => SetProperty<bool>(value);
        }

        public bool IsHardwareSetupContext
        {
            get
            {
                GetProperty<bool>();
                return context == SiteInfoContext.HardwareSetup;
            }
            set => SetProperty<bool>(value);
        }

        public string PrimaryNameTitle
        {
            get
            {
                GetProperty<string>();
                return SiteModel.PrimaryName;
            }
            set => SetProperty<string>(value);
        }

        public string SecondaryNameTitle
        {
            get
            {
                GetProperty<string>();
                return SiteModel.SecondaryName;
            }
            set => SetProperty<string>(value);
        }

        public SiteModel SiteModel { get; set; }
        public List<SiteInfoLabelModel> SiteInfoLabelModelList { get; set; }

        public async Task GetConnectionInformationLabelNames()
        {
            var siteInfoLabelModels = await ApplicationContext.SiteService.GetSiteInfoLabelsAsync();
            // Replaces any earlier list with a new List built from the service result.
            SiteInfoLabelModelList = siteInfoLabelModels.ToList();
        }

        public async Task SaveAdditionalInformations(CancellationToken cancellationToken)
        {
            await ApplicationContext.SiteService.SaveSiteInfoLabelAsync(SiteInfoLabelModelList, cancellationToken);
        }

        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            // Returns the service's boolean result unchanged; SiteFormViewControl.SaveClick awaits
            // this task but does not read the result.
            return await ApplicationContext.SiteService.UpdateAsync(SiteModel, cancellationToken);
        }
    }
}
