/*
 * Loads one object description by id and deserializes it as ObjectDescriptionsDTO. Execute builds
 * "ObjectDescriptions/{0}" with the id and adds the session key. It then traces the builder and
 * lets SelectResponse send the query and deserialize the body.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.ObjectDescriptions
{
    internal class GetObjectDescriptionsByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Goes into the path without any check, so the caller has to supply a usable id.
        /// </summary>
        private readonly string objectDescriptionId;

        internal GetObjectDescriptionsByIdRestQuery(Guid sdKey, string objectDescriptionId)
        {
            this.sdKey = sdKey;
            this.objectDescriptionId = objectDescriptionId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("ObjectDescriptions/{0}", objectDescriptionId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // builder.Uri.ToString() gives SelectResponse the same address that was just traced.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ObjectDescriptionsDTO, ObjectDescriptionsDTO>(response.Stream));
        }
    }
}
