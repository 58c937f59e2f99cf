/*
 * Saves changes to an existing tenant. Execute flags the stored DTO as modified, serializes it to
 * XML without namespaces and PUTs it to Tenants/{ID} under the session key, with caching off and
 * exceptions caught.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Tenants
{
    internal class UpdateTenantsRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly TenantDTO tenant;

        internal UpdateTenantsRestCommand(Guid sdKey, TenantDTO tenant)
        {
            this.sdKey = sdKey;
            this.tenant = tenant;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This runs before both serializations, so the sent stream and the string form both
            // carry the Modified state. It changes the caller's object, and a null tenant throws
            // here.
            tenant.State = "Modified";
            var stream = SerializeWithoutNamespaces(tenant);
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Tenants/{0}", tenant.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // Whatever the server replies, the result is RestResponse.Empty.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(tenant),
                response => RestResponse.Empty);
        }
    }
}
