/*
 * Fetches the operator spaces for a target operator and deserializes them as OperatorSpacesDTO.
 * targetOperatorId goes into "OperatorSpaces/{0}", and sdKey is sent separately as the session
 * key, so the session and the id in the path are independent values.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.OperatorSpaces
{
    internal class GetOperatorSpacesListRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Any string is accepted. It is not validated before it is used in the path.
        /// </summary>
        private readonly string targetOperatorId;

        internal GetOperatorSpacesListRestQuery(Guid sdKey, string targetOperatorId)
        {
            this.sdKey = sdKey;
            this.targetOperatorId = targetOperatorId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("OperatorSpaces/{0}", targetOperatorId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<OperatorSpacesDTO, OperatorSpacesDTO>(response.Stream));
        }
    }
}
