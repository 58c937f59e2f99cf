/*
 * Fetches the site's connection labels from SiteInfoLabels under the session key and parses the
 * reply into an ArrayOfConnectionLabelDTO. Execute builds and traces the query, then lets
 * SelectResponse run the parsing lambda on the response.
 */
using System.Xml.Serialization;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Sites
{
	public class LoadConnectionLabelsRestCommand : BaseEntrapassRest
	{
		private readonly System.Guid sdKey;

		public LoadConnectionLabelsRestCommand(System.Guid sdKey)
		{
			this.sdKey = sdKey;
		}

		public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
		{
			var queryBuilder = QueryBuilder.Create(endPoint)
				.Endpoint("SiteInfoLabels")
				.SessionKey(sdKey)
				.NoBuiltinCache()
				.CatchExceptions();

			Tracer.Write(queryBuilder);

			var query = queryBuilder.ToQuery();

			// The XML is read with namespaces ignored, matching how the update command writes the
			// same resource.
			return SelectResponse(query, queryBuilder.Uri + "", () => string.Empty, response => DeserializeWithoutNamespaces<ArrayOfConnectionLabelDTO, ArrayOfConnectionLabelDTO>(response.Stream));
		}
	}
}
