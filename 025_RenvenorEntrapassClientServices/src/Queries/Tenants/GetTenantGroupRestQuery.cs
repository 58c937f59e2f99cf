/*
 * Loads one tenant group by id and deserializes it as TenantGroupDTO. tenantGroupId fills
 * "TenantGroups/{0}". bypassTenantList is sent as the lowercase "bypasstenantlist" query
 * parameter, and it is passed through as a string rather than a bool.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Tenants
{
    internal class GetTenantGroupRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string tenantGroupId;
        /// <summary>
        /// Held as a string, so the caller decides its text. Nothing here parses or checks it.
        /// </summary>
        private readonly string bypassTenantList;

        internal GetTenantGroupRestQuery(Guid sdKey, string tenantGroupId, string bypassTenantList)
        {
            this.sdKey = sdKey;
            this.tenantGroupId = tenantGroupId;
            this.bypassTenantList = bypassTenantList;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Param comes after SessionKey in the chain, the same order the other parameterized
            // queries use.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("TenantGroups/{0}", tenantGroupId)
                .SessionKey(sdKey)
                .Param("bypasstenantlist", bypassTenantList)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<TenantGroupDTO, TenantGroupDTO>(response.Stream));
        }
    }
}
