/*
 * Cancels a report by sending a PUT to CancelReport with the session key, passing the report tag
 * and flush values as named parameters. Execute builds and traces the query, then hands it to
 * SelectResponse with an empty body text and a mapper that discards the reply.
 */
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;


namespace Renvenor.Entrapass.Client.Services.Commands.Reports
{
    public class CancelReportRestCommand : BaseEntrapassRest
    {
        private readonly System.Guid sdKey;
        private readonly string reportTag;
        private readonly string reportFlush;

        public CancelReportRestCommand(System.Guid sdKey, 
                                        string reportTag,
                                        string reportFlush)
		{
			this.sdKey = sdKey;
            this.reportTag = reportTag;
            this.reportFlush = reportFlush;
		}

		public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
		{
			// Unlike the panel and label commands, no content type or body is set, since both
			// values travel as parameters.
			var queryBuilder = QueryBuilder.Create(endPoint)
                .Endpoint("CancelReport")
                .Put()
			    .SessionKey(sdKey)
                .Param("reportTag", reportTag)
                .Param("reportFlush", reportFlush)
				.NoBuiltinCache()
				.CatchExceptions();

			Tracer.Write(queryBuilder);

			var query = queryBuilder.ToQuery();
		    System.Func<QueryResponse, IRestResponse> func = r => RestResponse.Empty;
		    return SelectResponse(query, queryBuilder.Uri + "", () => string.Empty, func);
        }
	}
}
