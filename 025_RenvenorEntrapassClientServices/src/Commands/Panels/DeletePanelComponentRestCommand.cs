/*
 * Deletes one panel component by sending a DELETE to PanelComponents/{id} under the session key.
 * The constructor only stores the key and id, and Execute builds the query, traces it and passes
 * it to SelectResponse.
 */
using System.Xml.Serialization;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Panels
{
    class DeletePanelComponentRestCommand : BaseEntrapassRest
	{
		private readonly System.Guid sdKey;//Its a Guid
        private readonly int panelComponentId;

		internal DeletePanelComponentRestCommand(System.Guid sdKey, int panelComponentId)
		{
			this.sdKey = sdKey;
            this.panelComponentId = panelComponentId;
		}

		public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
		{
			var queryBuilder = QueryBuilder.Create(endPoint)
				.FormatedEndpoint("PanelComponents/{0}", this.panelComponentId)
				.ContentType("application/xml")
				.Delete()
				.SessionKey(sdKey)
				.NoBuiltinCache()
				.CatchExceptions();

			Tracer.Write(queryBuilder);

			var query = queryBuilder.ToQuery();

			// No body is sent, so the body-text supplier yields an empty string, and the reply's
			// content is discarded in favour of RestResponse.Empty.
			return SelectResponse(query, queryBuilder.Uri + "", () => string.Empty, response => RestResponse.Empty);
		}
    }
}
