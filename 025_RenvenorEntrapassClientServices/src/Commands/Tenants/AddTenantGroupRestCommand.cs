/*
 * Creates a tenant group: the DTO's State is set to Added, it is serialized to XML and POSTed to
 * TenantGroups/0 with the session key, and the reply is deserialized to an int and wrapped.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Tenants
{
    internal class AddTenantGroupRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly TenantGroupDTO tenantGroup;

        internal AddTenantGroupRestCommand(Guid sdKey, TenantGroupDTO tenantGroup)
        {
            this.sdKey = sdKey;
            this.tenantGroup = tenantGroup;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Must run before SerializeWithoutNamespaces so the XML says Added. The 0 in the path
            // is fixed, so any ID already on the DTO reaches the server only in the body.
            tenantGroup.State = "Added";
            var stream = SerializeWithoutNamespaces(tenantGroup);
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("TenantGroups/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(tenantGroup),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
