/*
 * Loads and saves one site for the site view, choosing update or add by the model's Id. It also
 * derives whether saving is allowed from the operator's site right.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Views
{
    public class SiteViewModel : ViewModelBase
    {
        public SiteViewModel(SiteGatewayFieldModel model)
        {
            SiteGatewayFieldModel = model;
        }

        public SiteModel SiteModel { get; set; }

        public SiteGatewayFieldModel SiteGatewayFieldModel { get; set; }

        /// <summary>
        /// Write-only. Each assignment recomputes SaveEnabled, which is true only when every bit of
        /// the value is set in the operator's SiteRight.
        /// </summary>
        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                SetProperty(value);
                SaveEnabled = ApplicationContext.SmartService.Operator.SiteRight.HasFlag(value);
            }
        }

        public bool SaveEnabled
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        /// <summary>
        /// An Id above 0 is updated as an existing site; 0 or negative is added as a new one.
        /// </summary>
        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            if (this.SiteModel.Id > 0)
            {
                return await this.ApplicationContext.SiteService.UpdateAsync(this.SiteModel, cancellationToken);
            }
            return await this.ApplicationContext.SiteService.AddAsync(this.SiteModel, cancellationToken);
        }

        /// <summary>
        /// Always returns true. A siteId of 0 or less leaves a fresh empty SiteModel.
        /// </summary>
        public async Task<bool> SetAsync(int siteId, CancellationToken cancellationToken)
        {
            this.SiteModel = new SiteModel();
            if (siteId > 0)
            {
                this.SiteModel = await this.ApplicationContext.SiteService.GetAsync(siteId, cancellationToken);
            }
            return true;
        }
    }
}
