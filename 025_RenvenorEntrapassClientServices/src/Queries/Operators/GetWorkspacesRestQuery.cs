/*
 * Fetches the workspace list for a session key from the WorkSpaces endpoint and returns it
 * deserialized into ArrayOfLightComponentOfWorkspace.
 */
#region

using System;
using System.Runtime.Serialization.Json;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Queries;

#endregion

namespace Renvenor.Entrapass.Client.Services.Queries.Operators
{
    public class GetWorkspacesRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        public GetWorkspacesRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Uses the same chain as the enrollment queries: a formatted endpoint, the session
            // key, no built-in cache and exception catching.
            var builder = QueryBuilder
                .Create(endPoint)
                .FormatedEndpoint("WorkSpaces")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(builder);

            IQuery query = builder.ToQuery();

            // The array result is returned directly as the IRestResponse, with no wrapping.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                (r) => DeserializeWithoutNamespaces<ArrayOfLightComponentOfWorkspace, ArrayOfLightComponentOfWorkspace>(r.Stream));
        }
    }
}
