/*
 * Requests a generic component list filtered by owner. Execute sends seven string parameters to
 * the GetListOwnerBy path along with the session key and deserializes the rows into
 * ArrayOfSmartLinkDataRowDTO. The constructor only stores its arguments, and each Execute builds a
 * fresh builder, so an instance can run the same request more than once.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Generic
{
    internal class GetGenericComponentListOwnerByRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string componentId;
        private readonly string subComponentId;
        private readonly string ownerId;
        private readonly string listFilter;
        private readonly string includeUndefined;
        private readonly string extraFields;
        private readonly string associateGroup;

        /// <summary>
        /// The positional order here (componentId, subComponentId, ownerId, listFilter, and so on)
        /// differs from the order in which Execute adds the parameters. Callers must follow this
        /// signature, not the query string.
        /// </summary>
        internal GetGenericComponentListOwnerByRestQuery(Guid sdKey, string componentId, string subComponentId, string ownerId, string listFilter, string includeUndefined, string extraFields, string associateGroup)
        {
            this.sdKey = sdKey;
            this.componentId = componentId;
            this.subComponentId = subComponentId;
            this.ownerId = ownerId;
            this.listFilter = listFilter;
            this.includeUndefined = includeUndefined;
            this.extraFields = extraFields;
            this.associateGroup = associateGroup;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("GetListOwnerBy")
                .SessionKey(sdKey)
                .Param("ownerID", ownerId)
                .Param("ComponentId", componentId)
                .Param("SubComponentId", subComponentId)
                .Param("listFilter", listFilter)
                .Param("includeUndefined", includeUndefined)
                .Param("extraFields", extraFields)
                .Param("associateGroup", associateGroup)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(response.Stream));
        }
    }
}
