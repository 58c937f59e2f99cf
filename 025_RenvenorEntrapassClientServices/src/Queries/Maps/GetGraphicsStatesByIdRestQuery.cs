/*
 * Reads the state rows of one graphic for a given status and deserializes them as
 * ArrayOfSmartLinkDataRowDTO. graphicId goes into the path, while statusId travels as a query
 * parameter, so the same graphic can be requested under different statuses.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Maps
{
    internal class GetGraphicsStatesByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string graphicId;
        /// <summary>
        /// Kept separate from graphicId because it is sent as a parameter rather than as a path
        /// segment.
        /// </summary>
        private readonly string statusId;

        internal GetGraphicsStatesByIdRestQuery(Guid sdKey, string graphicId, string statusId)
        {
            this.sdKey = sdKey;
            this.graphicId = graphicId;
            this.statusId = statusId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The parameter is named "statusID", which is spelled differently from the field. Keep
            // that exact name when editing.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("GraphicsStates/{0}", graphicId)
                .SessionKey(sdKey)
                .Param("statusID", statusId)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(response.Stream));
        }
    }
}
