/*
 * Holds the state for a site information screen: several flags, the site list and the site
 * currently being shown. Every property except SelectedSiteModel is read and written through
 * GetProperty/SetProperty from ViewModelBase. SetAsync loads a single site through
 * ApplicationContext.SiteService. GetListAsync passes the site-list request straight through to
 * that same service. Setting IsOkCancelEnabled also recomputes EnableSave, so the two stay in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.UI.NativeWindow;

namespace Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.ViewModels
{
    public class SiteInfoViewModel : ViewModelBase
    {
        public SiteInfoViewModel()
        {
        }

        public bool IsOkCancelEnabled
        {
            get => GetProperty<bool>();
            set
            {
                // EnableSave is true only when value is true and the operator's SiteRight includes
                // the Edit flag. For example, with value true but no Edit right, OK/Cancel become
                // enabled while saving stays disabled.
                EnableSave = value && Operator.SiteRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Edit);
                SetProperty(value);
            }
        }
        public bool EnableSave
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool NoSelection
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool NoSitesInSystem
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool MoreThanOneSiteInSystem
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public IEnumerable<SiteFieldModel> SiteList
        {
            get => GetProperty<IEnumerable<SiteFieldModel>>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Unlike the other properties, this one is a plain auto-property and does not go through
        /// SetProperty.
        /// </summary>
        public SiteModel SelectedSiteModel
        {
            get;
            set;
        }

        public async Task<bool> SetAsync(int siteId, CancellationToken cancellationToken)
        {
            try
            {
                SelectedSiteModel = await ApplicationContext.SiteService.GetAsync(siteId, cancellationToken);
            }
            catch (SecurityRestrictedException)
            {
                // A SecurityRestrictedException leaves an empty SiteModel in place instead of
                // propagating; other exceptions still propagate. The method returns true in both
                // cases.
                SelectedSiteModel = new SiteModel();
            }

            return true;
        }

        public Task<IEnumerable<SiteFieldModel>> GetListAsync(CancellationToken cancellationToken)
        {            
            return ApplicationContext.SiteService.GetListAsync(SiteExtraFieldType.None, cancellationToken);
        }
    }
}
