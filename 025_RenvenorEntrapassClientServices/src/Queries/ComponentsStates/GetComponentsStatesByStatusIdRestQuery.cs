/*
 * Requests the component states that match one status. The status id is sent as the statusID
 * parameter on the fixed ComponentsStatesByStatusId path, and the reply is deserialized as an
 * ArrayOfSmartLinkDataRowDTO.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.ComponentsStates
{
    internal class GetComponentsStatesByStatusIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string statusId;

        internal GetComponentsStatesByStatusIdRestQuery(Guid sdKey, string statusId)
        {
            this.sdKey = sdKey;
            this.statusId = statusId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The parameter key is spelled statusID exactly as written. Changing its case changes
            // the query string sent, so statusId "3" adds statusID=3.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("ComponentsStatesByStatusId")
                .SessionKey(sdKey)
                .Param("statusID", statusId)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(response.Stream));
        }
    }
}
