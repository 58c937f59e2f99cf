/*
 * Builds a state request for one report and deserializes the answer as ReportStateInfoDTO. The
 * fixed "GetReportState" path carries reportTag as a query parameter, so repeated calls with the
 * same tag build the same address, and NoBuiltinCache is set on the builder.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Report
{
    /// <summary>
    /// Asks the server where a report run stands; the report is named by its tag, its id.
    /// </summary>
    internal class GetReportStateRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Sent as a query parameter, not a path segment. It is not checked for null or empty here.
        /// </summary>
        private readonly string reportTag;

        internal GetReportStateRestQuery(Guid sdKey, string reportTag)
        {
            this.sdKey = sdKey;
            this.reportTag = reportTag;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("GetReportState")
                .SessionKey(sdKey)
                .Param("reportTag", reportTag)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ReportStateInfoDTO>(response.Stream));
        }
    }
}
