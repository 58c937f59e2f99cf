/*
 * Fetches roll call details for one roll call. Unlike the queries that put the id in the path,
 * this one sends the index as a RollCallIndex query parameter on the GetRollCallInformation path,
 * and the stream becomes a RollCallInformationsDTO.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Doors
{
    internal class GetRollCallInformationsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Kept as a string and passed unchanged to Param, so any numeric formatting must be done
        /// by the caller.
        /// </summary>
        private readonly string rollCallIndex;

        internal GetRollCallInformationsRestQuery(Guid sdKey, string rollCallIndex)
        {
            this.sdKey = sdKey;
            this.rollCallIndex = rollCallIndex;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("GetRollCallInformation")
                .SessionKey(sdKey)
                .Param("RollCallIndex", rollCallIndex)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<RollCallInformationsDTO, RollCallInformationsDTO>(response.Stream));
        }
    }
}
