/*
 * Deletes one tenant group on the server. The constructor only stores the session key and group
 * id; Execute builds a DELETE to TenantGroups/{id} that carries that key, with the built-in cache
 * off and exceptions caught, traces the builder, then runs it through SelectResponse.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Tenants
{
    internal class DeleteTenantGroupRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string tenantGroupId;

        internal DeleteTenantGroupRestCommand(Guid sdKey, string tenantGroupId)
        {
            this.sdKey = sdKey;
            this.tenantGroupId = tenantGroupId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("TenantGroups/{0}", tenantGroupId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // A DELETE has no body, so the body-text callback returns an empty string. The reply
            // callback ignores the server's response and always yields RestResponse.Empty.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
