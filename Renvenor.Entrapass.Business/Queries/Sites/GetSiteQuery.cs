/*
 * Wraps the site service's by-id call. The constructor stores the context and the site id. Execute
 * resolves ISiteService on each call, passes the id on as given and returns the asynchronous
 * response after ErrorsAsExceptions.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Sites
{
    /// <summary>
    /// Loads one connection (SiteDTO) by its id; a server error comes as the error.
    /// </summary>
    public class GetSiteQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string siteId;

        public GetSiteQuery(RenvenorContext context, string siteId)
        {
            Context = context;
            this.siteId = siteId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<ISiteService>().GetSiteById(Context.Operator.SdKey, siteId).ErrorsAsExceptions();
        }
    }
}
