/*
 * Fetches the states of several components in one service call. The ids are joined into one
 * comma-separated string, so 3, 7 and 12 become "3,7,12", and sent with the operator's SdKey. The
 * single response is wrapped in a one-element sequence so that the query fits IAsyncQuery with an
 * IEnumerable result.
 */
using System.Collections.Generic;
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Components
{
    /// <summary>
    /// The states of the listed components, in one request (sent as a PUT when asked, for long
    /// lists of ids).
    /// </summary>
    public class LoadComponentStatesByIdsQuery : IAsyncQuery<RenvenorContext, IEnumerable<IRestResponse>>
    {
        private readonly IEnumerable<int> ids;
        private readonly bool usePutMethod;

        public LoadComponentStatesByIdsQuery(IEnumerable<int> ids, RenvenorContext context, bool usePutMethod)
        {
            // ids is kept as given and only enumerated by string.Join when Execute runs, so a
            // deferred sequence is read at that time. An empty sequence gives an empty string.
            this.ids = ids;
            Context = context;
            this.usePutMethod = usePutMethod;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IEnumerable<IRestResponse>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IComponentsStatesService>()
                .GetComponentsStatesByIds(Context.Operator.SdKey, string.Join(",", ids), usePutMethod)
                .Select(response => (IEnumerable<IRestResponse>)new[] { response })
                .AsAsyncData();
        }
    }
}
