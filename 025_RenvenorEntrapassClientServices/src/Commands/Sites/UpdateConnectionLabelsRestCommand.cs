/*
 * Replaces the site's connection labels by PUTting them as namespace-free XML to SiteInfoLabels,
 * the same resource the load command reads. The reply carries nothing that is used, so it maps to
 * RestResponse.Empty.
 */
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;


namespace Renvenor.Entrapass.Client.Services.Commands.Sites
{
	public class UpdateConnectionLabelsRestCommand : BaseEntrapassRest
	{
		private readonly System.Guid sdKey;
		private readonly ArrayOfConnectionLabelDTO _labels;

		internal UpdateConnectionLabelsRestCommand(System.Guid sdKey, ArrayOfConnectionLabelDTO labels)
		{
			this.sdKey = sdKey;
			_labels = labels;
		}

		public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
		{
			// The labels are serialized before the query is built because Put takes the stream as
			// its body.
			var stream = SerializeWithoutNamespaces(_labels);

			var queryBuilder = QueryBuilder.Create(endPoint)
				.Endpoint("SiteInfoLabels")
				.ContentType("application/xml")
				.Put(stream)
				.SessionKey(sdKey)
				.NoBuiltinCache()
				.CatchExceptions();

			Tracer.Write(queryBuilder);

			var query = queryBuilder.ToQuery();

			// The labels are serialized a second time, to a string, for the body-text supplier.
			return SelectResponse(query, queryBuilder.Uri + "", () => SerializeToStringWithoutNamespaces(_labels), response => RestResponse.Empty);
		}
	}
}
