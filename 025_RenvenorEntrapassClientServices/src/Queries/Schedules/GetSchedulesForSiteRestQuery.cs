/*
 * Lists a site's schedules and deserializes them as ArrayOfLightComponentOfSchedule, choosing
 * between two paths. Both paths share one response type and one deserializer, so callers see the
 * same shape whichever way filterExtended is set.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Schedules
{
    /// <summary>
    /// Lists the schedules of a site; filterExtended leaves the extended schedules out.
    /// </summary>
    internal class GetSchedulesForSiteRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string siteId;
        /// <summary>
        /// Read only in Execute to pick the path. It does not change the parameters, the session
        /// key or the deserializer.
        /// </summary>
        private readonly bool filterExtended;

        internal GetSchedulesForSiteRestQuery(Guid sdKey, string siteId, bool filterExtended)
        {
            this.sdKey = sdKey;
            this.siteId = siteId;
            this.filterExtended = filterExtended;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Example: with siteId "12", filterExtended true builds from
            // "Sites/{0}/SchedulesNoExtended" and false from "Sites/{0}/Schedules", and the
            // placeholder takes "12" in both cases.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint(filterExtended ? "Sites/{0}/SchedulesNoExtended" : "Sites/{0}/Schedules", siteId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfLightComponentOfSchedule, ArrayOfLightComponentOfSchedule>(response.Stream));
        }
    }
}
