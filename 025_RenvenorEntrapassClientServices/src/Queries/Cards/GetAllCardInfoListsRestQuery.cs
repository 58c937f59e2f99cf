/*
 * Requests the AllCardInfoList path under the stored sdKey. The reply is deserialized into a
 * single AllCardInfoListDTO, which is the only result shape this query produces.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Cards
{
    internal class GetAllCardInfoListsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        internal GetAllCardInfoListsRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The builder is finished, traced and converted in that order. Any option added to the
            // chain therefore shows in both the trace and the query.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("AllCardInfoList")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<AllCardInfoListDTO, AllCardInfoListDTO>(response.Stream));
        }
    }
}
