/*
 * Requests the extended generic component list from the GetListExt path. Ten string filters are
 * sent as query parameters alongside the session key, and the returned rows are deserialized into
 * ArrayOfSmartLinkDataRowDTO. The constructor only stores values, and every Execute builds a new
 * request from them, so nothing here changes between calls.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Generic
{
    internal class GetGenericComponentListRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string componentId;
        private readonly string extraFields;
        private readonly string includeUndefined;
        private readonly string listGsi;
        private readonly string listNtm;
        private readonly string listParent;
        private readonly string listFilter;
        private readonly string subComponentId;
        private readonly string addRoot;
        /// <summary>
        /// Sent under the key GSIMultiInAccount, which does not match the field name.
        /// </summary>
        private readonly string gsiMultiAccount;

        /// <summary>
        /// All ten filters are strings, and their positional order here (componentId, extraFields,
        /// includeUndefined, listGsi, and so on) does not match the order in Execute. A swapped
        /// argument therefore compiles silently and sends the value under the wrong key.
        /// </summary>
        internal GetGenericComponentListRestQuery(Guid sdKey, string componentId, string extraFields, string includeUndefined, string listGsi, string listNtm, string listParent, string listFilter, string subComponentId, string addRoot, string gsiMultiAccount)
        {
            this.sdKey = sdKey;
            this.componentId = componentId;
            this.extraFields = extraFields;
            this.includeUndefined = includeUndefined;
            this.listGsi = listGsi;
            this.listNtm = listNtm;
            this.listParent = listParent;
            this.listFilter = listFilter;
            this.subComponentId = subComponentId;
            this.addRoot = addRoot;
            this.gsiMultiAccount = gsiMultiAccount;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("GetListExt")
                .SessionKey(sdKey)
                .Param("componentID", componentId)
                .Param("subComponentID", subComponentId)
                .Param("listFilter", listFilter)
                .Param("listParent", listParent)
                .Param("listNTM", listNtm)
                .Param("listGSI", listGsi)
                .Param("includeUndefined", includeUndefined)
                .Param("addRoot", addRoot)
                .Param("extraFields", extraFields)
                .Param("GSIMultiInAccount", gsiMultiAccount)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(response.Stream));
        }
    }
}
