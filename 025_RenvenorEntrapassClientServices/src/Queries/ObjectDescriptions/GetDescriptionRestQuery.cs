/*
 * Looks up descriptions for an id through the Descriptions endpoint and returns the rows
 * deserialized into ArrayOfSmartLinkDataRowDTO.
 */
#region

using System;
using System.Runtime.Serialization.Json;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Queries;

#endregion

namespace Renvenor.Entrapass.Client.Services.Queries.ObjectDescriptions
{
    public class GetDescriptionRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdkey;
        private readonly string id;

        public GetDescriptionRestQuery(Guid sdkey, string id)
        {
            this.sdkey = sdkey;
            this.id = id;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Unlike most queries here, this one uses Endpoint rather than FormatedEndpoint and
            // has no CatchExceptions step. No Tracer.Write call follows, so the builder is not
            // traced.
            var builder = QueryBuilder
                .Create(endPoint)
                .Endpoint("Descriptions")
                .SessionKey(sdkey)
                .Param("Ids", id)
                .NoBuiltinCache();

            IQuery query = builder.ToQuery();

            Func<QueryResponse, IRestResponse> func = (r) =>
            {
                return DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(r.Stream);
            };

            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, func);
        }
    }
}
