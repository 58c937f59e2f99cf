/*
 * Requests a report for a period by querying ReportMessages/{reportId} with the session key and
 * the two dates. It sends no body and wraps the int read from the reply.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Reports
{
    /// <summary>
    /// The server answers with the number of the report it queued.
    /// </summary>
    internal class SendRequestReportArchiveRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Not checked here before it is placed in the path.
        /// </summary>
        private readonly string reportId;
        private readonly DateTime startDate;
        private readonly DateTime endDate;

        internal SendRequestReportArchiveRestCommand(Guid sdKey, string reportId, DateTime startDate, DateTime endDate)
        {
            this.sdKey = sdKey;
            this.reportId = reportId;
            this.startDate = startDate;
            this.endDate = endDate;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The report id goes into the path, so "12" gives ReportMessages/12; the email command
            // sends it as the reportID parameter instead.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("ReportMessages/{0}", reportId)
                .SessionKey(sdKey)
                .Period(startDate, endDate)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
