/*
 * Asks IAccessLevelService, resolved when Execute runs, for the access levels of one gateway site.
 * The site is identified only by gatewaySiteInfo.Id, sent with the operator's SdKey. The
 * IRestResponse is returned as the service gives it, without ErrorsAsExceptions.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.AccessLevels
{
    /// <summary>
    /// The access levels of a gateway site (ArrayOfLightComponentOfAccessLevel).
    /// </summary>
    public class LoadAccessLevelsForSiteQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly GatewaySiteInfo gatewaySiteInfo;

        public LoadAccessLevelsForSiteQuery(GatewaySiteInfo gatewaySiteInfo, RenvenorContext context)
        {
            this.gatewaySiteInfo = gatewaySiteInfo;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // Context.Operator must be set before Execute. gatewaySiteInfo is read only here, so
            // its Id at call time is what gets sent.
            return ServiceProvider.Instance.Resolve<IAccessLevelService>().GetAccessLevelsForSite(Context.Operator.SdKey, gatewaySiteInfo.Id);
        }
    }
}
