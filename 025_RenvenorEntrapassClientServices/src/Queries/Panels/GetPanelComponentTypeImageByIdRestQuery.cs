/*
 * Requests the bitmap for a panel component type from PanelComponentTypes/{id}/Bitmap within the
 * sdKey session. Unlike the operator picture query, it does not turn the reply into a byte stream
 * here. Instead it deserializes the reply into a CommandResultDTO.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetPanelComponentTypeImageByIdRestQuery : BaseEntrapassRest
    {
        private readonly int panelComponentId;
        private readonly Guid sdKey;

        public GetPanelComponentTypeImageByIdRestQuery(Guid sdKey, int panelComponentId)
        {
            this.sdKey = sdKey;
            this.panelComponentId = panelComponentId;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
            .FormatedEndpoint("PanelComponentTypes/{0}/Bitmap", panelComponentId)
            .SessionKey(sdKey)
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               response => BaseEntrapassRest.DeserializeWithoutNamespaces<CommandResultDTO, CommandResultDTO>(response.Stream));
        } 
    }
}
