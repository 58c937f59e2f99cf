/*
 * Fetches one full access level. The constructor keeps the session key and a light access-level
 * row. Execute builds a request to AccessLevels/{ID} from that row's ID, with caching off and
 * exceptions caught, then deserializes the reply as AccessLevelDTO.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.AccessLevels
{
    internal class GetAccessLevelByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly LightComponentOfAccessLevelDTO lightComponentOfAccessLevel;

        internal GetAccessLevelByIdRestQuery(Guid sdKey, LightComponentOfAccessLevelDTO lightComponentOfAccessLevel)
        {
            this.sdKey = sdKey;
            this.lightComponentOfAccessLevel = lightComponentOfAccessLevel;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Only the row's ID is used, and a null row throws here when Execute runs, not at
            // construction. Unlike the delete and update commands, no verb is set.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("AccessLevels/{0}", lightComponentOfAccessLevel.ID)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The reply stream is read as AccessLevelDTO, so its root must match that type's
            // mapping.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<AccessLevelDTO, AccessLevelDTO>(response.Stream));
        }
    }
}
