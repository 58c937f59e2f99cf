/*
 * Deletes one tenant with a DELETE to Tenants/{id} under the session key, with caching off and
 * exceptions caught. Like the tenant-group delete, it stores its arguments at construction and
 * builds the request only when Execute runs.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Tenants
{
    internal class DeleteTenantsRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string tenantId;

        internal DeleteTenantsRestCommand(Guid sdKey, string tenantId)
        {
            this.sdKey = sdKey;
            this.tenantId = tenantId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Tenants/{0}", tenantId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // Whatever the server sends back, the mapped result is RestResponse.Empty, so no reply
            // content reaches the caller.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
