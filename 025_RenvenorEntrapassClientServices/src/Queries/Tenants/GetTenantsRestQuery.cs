/*
 * Loads one tenant by id and deserializes it as TenantDTO. The path "Tenants/{0}" takes a single
 * tenantId, and sdKey is attached as the session key before the builder is traced and turned into
 * a query.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Tenants
{
    internal class GetTenantsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Nothing here checks it for null or empty before it is placed in the path.
        /// </summary>
        private readonly string tenantId;

        internal GetTenantsRestQuery(Guid sdKey, string tenantId)
        {
            this.sdKey = sdKey;
            this.tenantId = tenantId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Tenants/{0}", tenantId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<TenantDTO, TenantDTO>(response.Stream));
        }
    }
}
