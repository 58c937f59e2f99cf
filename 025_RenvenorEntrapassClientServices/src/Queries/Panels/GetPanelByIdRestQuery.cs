/*
 * Loads one panel by number from Panels/{panelId} within the sdKey session and deserializes the
 * reply into PanelDTO. The id stays an int until Execute passes it to FormatedEndpoint, so a
 * panelId of 12 yields Panels/12.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetPanelByIdRestQuery : BaseEntrapassRest
    {
        /// <summary>
        /// The constructor sets this once, so every Execute call on the same instance builds the
        /// same path.
        /// </summary>
        private readonly int panelId;
        private readonly Guid sdKey;

        public GetPanelByIdRestQuery(Guid sdKey, int panelId)
        {
            this.sdKey = sdKey;
            this.panelId = panelId;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
            .FormatedEndpoint("Panels/{0}", panelId)
            .SessionKey(sdKey)
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               response => BaseEntrapassRest.DeserializeWithoutNamespaces<PanelDTO, PanelDTO>(response.Stream));
        } 
    }
}
