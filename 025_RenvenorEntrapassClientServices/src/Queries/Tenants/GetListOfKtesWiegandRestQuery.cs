/*
 * Requests the fixed "KTESWiegands" path with the session key and deserializes the body as
 * KTESWiegandListDTO. Only sdKey is kept, so every call asks for the same list.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Tenants
{
    internal class GetListOfKtesWiegandRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        internal GetListOfKtesWiegandRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("KTESWiegands")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            // The builder is traced before ToQuery, so the record matches the Uri handed to
            // SelectResponse.
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<KTESWiegandListDTO, KTESWiegandListDTO>(response.Stream));
        }
    }
}
