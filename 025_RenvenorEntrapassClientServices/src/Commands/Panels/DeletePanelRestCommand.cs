/*
 * Deletes one panel by sending a DELETE to Panels/{panelId} with the session key, returning an
 * empty response.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Client.Extension;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Panels
{
    internal class DeletePanelRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int panelId;

        internal DeletePanelRestCommand(Guid sdKey, int panelId)
        {
            this.sdKey = sdKey;
            this.panelId = panelId;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The integer id fills the path, so panel 12 becomes Panels/12. An XML content type is
            // declared, though no body is attached.
            IQueryBuilder qb = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Panels/{0}", panelId)
                .ContentType("application/xml")
                .Delete()
                .SessionKey(this.sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(qb);
            IQuery query = qb.ToQuery();

            // With no body, the request text given to SelectResponse is the empty string, and the
            // reply content is not read.
            return SelectResponse(query, qb.Uri.ToString(), 
                //
                // Request
                //
                () => string.Empty,
                //
                // Response
                //
                response => RestResponse.Empty);
        }
    }
}
