/*
 * Converts the SiteInfo to a DTO once per Execute and sends it to either ISiteService.AddSite or
 * UpdateSite, chosen by the site's Id. Both paths use the current operator's SdKey and the same
 * error wrapping.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Sites
{
    /// <summary>
    /// Saves a connection: a new one (no id, or id 0) is added, any other is updated.
    /// </summary>
    public class SaveSiteCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly SiteInfo site;

        public SaveSiteCommand(SiteInfo site, RenvenorContext context)
        {
            this.site = site;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            var service = ServiceProvider.Instance.Resolve<ISiteService>();
            var dto = site.ToDTO();
            // Only an Id of exactly 0 adds; any other value, negative ones included, takes the
            // update path.
            return (site.Id == 0
                    ? service.AddSite(Context.Operator.SdKey, dto)
                    : service.UpdateSite(Context.Operator.SdKey, dto))
                .ErrorsAsExceptions();
        }
    }
}
