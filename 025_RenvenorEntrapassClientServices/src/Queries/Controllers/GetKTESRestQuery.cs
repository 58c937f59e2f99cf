/*
 * Requests one KTES record at KTES/{0} for the sdKey session. The reply stream is deserialized
 * into a single KTESDTO.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Controllers
{
    internal class GetKTESRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string ktesId;

        internal GetKTESRestQuery(Guid sdKey, string ktesId)
        {
            this.sdKey = sdKey;
            this.ktesId = ktesId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The ktesId fills the {0} slot, so "9" gives KTES/9. Because the fields are readonly,
            // every Execute call targets the same record.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("KTES/{0}", ktesId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<KTESDTO, KTESDTO>(response.Stream));
        }
    }
}
