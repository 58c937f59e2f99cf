/*
 * Loads one panel component from PanelComponents/{panelComponentId} within the sdKey session and
 * deserializes the reply into PanelComponentDTO. Each call to Execute builds, traces and submits
 * the query again. The instance holds only the two constructor values.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetPanelComponentByIdRestQuery : BaseEntrapassRest
    {
        private readonly int panelComponentId;
        private readonly Guid sdKey;

        public GetPanelComponentByIdRestQuery(Guid sdKey, int panelComponentId)
        {
            this.sdKey = sdKey;
            this.panelComponentId = panelComponentId;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
            .FormatedEndpoint("PanelComponents/{0}", panelComponentId)
            .SessionKey(sdKey)
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               response => BaseEntrapassRest.DeserializeWithoutNamespaces<PanelComponentDTO,PanelComponentDTO>(response.Stream));
        } 
    }
}
