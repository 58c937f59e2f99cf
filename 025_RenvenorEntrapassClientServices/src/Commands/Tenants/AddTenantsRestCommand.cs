/*
 * Creates one tenant: the DTO is marked Added, serialized to XML and POSTed to Tenants/0 with the
 * session key, and the int read from the reply is wrapped.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Tenants
{
    internal class AddTenantsRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly TenantDTO tenant;

        internal AddTenantsRestCommand(Guid sdKey, TenantDTO tenant)
        {
            this.sdKey = sdKey;
            this.tenant = tenant;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This changes the caller's DTO and comes before serialization so the posted XML
            // carries Added. The body delegate serializes the object again whenever it is called.
            tenant.State = "Added";
            var stream = SerializeWithoutNamespaces(tenant);
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Tenants/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(tenant),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
