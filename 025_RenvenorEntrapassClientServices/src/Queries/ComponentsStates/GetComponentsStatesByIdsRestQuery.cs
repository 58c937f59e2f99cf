/*
 * Builds one request for the states of a caller-supplied id list. The ids go into the ids
 * parameter, and the request method can be switched before tracing. The reply is deserialized as
 * an ArrayOfSmartLinkDataRowDTO.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.ComponentsStates
{
    /// <summary>
    /// Reads the states of the listed components; usePutMethod sends the same request as a PUT,
    /// for lists of ids too long for a GET.
    /// </summary>
    internal class GetComponentsStatesByIdsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// This is sent as one string in the ids parameter. Any separator between the ids must
        /// already be present in the value.
        /// </summary>
        private readonly string componentsStatesIds;
        private readonly bool usePutMethod;

        internal GetComponentsStatesByIdsRestQuery(Guid sdKey, string componentsStatesIds, bool usePutMethod)
        {
            this.sdKey = sdKey;
            this.componentsStatesIds = componentsStatesIds;
            this.usePutMethod = usePutMethod;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("ComponentsStates")
                .SessionKey(sdKey)
                .Param("ids", componentsStatesIds)
                .NoBuiltinCache()
                .CatchExceptions();
            // Put is applied to the builder after the chain and before Tracer.Write and ToQuery.
            // Both the trace and the query therefore reflect the chosen method. Moving this call
            // after ToQuery would leave the query unchanged.
            if (usePutMethod)
            {
                builder.Put();
            }

            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(response.Stream));
        }
    }
}
