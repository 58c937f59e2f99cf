/*
 * Wraps the schedule service's per-site list call. The constructor stores the site id and the
 * context. Execute resolves IScheduleService on each call and returns its asynchronous response
 * after ErrorsAsExceptions.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Schedules
{
    /// <summary>
    /// The schedules of a site (ArrayOfLightComponentOfSchedule); a server error comes as the error.
    /// </summary>
    public class LoadSchedulesQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string siteId;

        public LoadSchedulesQuery(string siteId, RenvenorContext context)
        {
            Context = context;
            this.siteId = siteId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // The site id goes on as text, unparsed and unchecked, so null or an unknown id
            // reaches the service.
            return ServiceProvider.Instance.Resolve<IScheduleService>().GetSchedulesForSite(Context.Operator.SdKey, siteId).ErrorsAsExceptions();
        }
    }
}
