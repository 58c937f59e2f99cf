/*
 * Lists the panel component types from ListPanelComponentTypes for the sdKey session and
 * deserializes the reply into ArrayOfPanelComponentTypesDTO. The endpoint is fixed and no
 * parameters are sent, so the session key is the only input.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetPanelComponentTypesRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        public GetPanelComponentTypesRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            // Endpoint takes the fixed name directly, while the by-id queries use FormatedEndpoint
            // to insert a number.
            var q = QueryBuilder.Create(endPoint)
            .Endpoint("ListPanelComponentTypes")
            .SessionKey(sdKey)
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               response => BaseEntrapassRest.DeserializeWithoutNamespaces<ArrayOfPanelComponentTypesDTO, ArrayOfPanelComponentTypesDTO>(response.Stream));
        } 
    }
}
