/*
 * Asks the server to email the report identified by reportId, for a date period and in a given
 * format, through the SendReportByEmail endpoint with the session key. No body is sent, and the
 * reply is read as an int through DeserializeWithoutNamespaces and wrapped.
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
    internal class SendReportByEmailRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Sent as the reportID query parameter, spelled with that capitalisation, rather than in
        /// the path as the archive command does.
        /// </summary>
        private readonly string reportId;
        private readonly DateTime startDate;
        private readonly DateTime endDate;
        private readonly string email;
        private readonly string reportFormat;

        internal SendReportByEmailRestCommand(Guid sdKey, string reportId, DateTime startDate, DateTime endDate, string email, string reportFormat)
        {
            this.sdKey = sdKey;
            this.reportId = reportId;
            this.startDate = startDate;
            this.endDate = endDate;
            this.email = email;
            this.reportFormat = reportFormat;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("SendReportByEmail")
                .SessionKey(sdKey)
                .Param("reportID", reportId)
                .Period(startDate, endDate)
                .Param("email", email)
                .Param("reportFormat", reportFormat)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // No body is sent, so the body delegate is constant; only the response mapping differs
            // from the relay and delete commands.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
