/*
 * Requests one dock view at DockViews/{0} for the sdKey session. The reply stream is deserialized
 * into a DockViewInfo, a type from the business models namespace rather than the entity DTOs.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.DockViews
{
    internal class GetDockViewRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string dockViewId;

        internal GetDockViewRestQuery(Guid sdKey, string dockViewId)
        {
            this.sdKey = sdKey;
            this.dockViewId = dockViewId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // With dockViewId "2" the path becomes DockViews/2. A new builder is made per call, so
            // Execute holds no state between requests.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("DockViews/{0}", dockViewId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<DockViewInfo, DockViewInfo>(response.Stream));
        }
    }
}
