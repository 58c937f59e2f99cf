/*
 * Fetches event descriptions from the EventDescriptions path, filtered by two query parameters,
 * and deserializes them into an EventDescriptionsDTO.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Events
{
    internal class GetEventDescriptionsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Sent as the PrimaryOnly parameter string; the class does not convert or validate it.
        /// </summary>
        private readonly string primaryOnly;
        /// <summary>
        /// Sent under the parameter name ObjectReference, not ComponentType, so renaming this field
        /// must not change the parameter key.
        /// </summary>
        private readonly string componentType;

        internal GetEventDescriptionsRestQuery(Guid sdKey, string primaryOnly, string componentType)
        {
            this.sdKey = sdKey;
            this.primaryOnly = primaryOnly;
            this.componentType = componentType;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("EventDescriptions")
                .SessionKey(sdKey)
                .Param("ObjectReference", componentType)
                .Param("PrimaryOnly", primaryOnly)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<EventDescriptionsDTO, EventDescriptionsDTO>(response.Stream));
        }
    }
}
