/*
 * Requests every access level from the fixed AccessLevels path, sending only the sdKey. Execute
 * builds, traces and converts the query, and SelectResponse maps the reply stream to an
 * ArrayOfLightComponentOfAccessLevel.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.AccessLevels
{
    internal class GetAllAccessLevelsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        internal GetAllAccessLevelsRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // A new builder is made on each call, so calls with different endpoints keep no shared
            // state. Tracing runs on the fully configured builder before ToQuery.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("AccessLevels")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfLightComponentOfAccessLevel, ArrayOfLightComponentOfAccessLevel>(response.Stream));
        }
    }
}
