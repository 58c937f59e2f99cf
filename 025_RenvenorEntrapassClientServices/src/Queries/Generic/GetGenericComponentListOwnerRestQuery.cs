/*
 * Requests a generic component list by owner and component type from the GetListOwner path,
 * sending five string parameters with the session key. The rows are deserialized into
 * ArrayOfSmartLinkDataRowDTO. It differs from the owner-by query in taking a ComponentType instead
 * of component and sub-component ids, and in sending no listFilter.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Generic
{
    internal class GetGenericComponentListOwnerRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string componentType;
        private readonly string extraFields;
        private readonly string includeUndefined;
        private readonly string ownerId;
        private readonly string associateGroup;

        /// <summary>
        /// The argument order (componentType, extraFields, includeUndefined, ownerId,
        /// associateGroup) is not the order used in Execute, where ownerID is added first. Passing
        /// arguments positionally in query order would swap values.
        /// </summary>
        internal GetGenericComponentListOwnerRestQuery(Guid sdKey, string componentType, string extraFields, string includeUndefined, string ownerId, string associateGroup)
        {
            this.sdKey = sdKey;
            this.componentType = componentType;
            this.extraFields = extraFields;
            this.includeUndefined = includeUndefined;
            this.ownerId = ownerId;
            this.associateGroup = associateGroup;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("GetListOwner")
                .SessionKey(sdKey)
                .Param("ownerID", ownerId)
                .Param("ComponentType", componentType)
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
