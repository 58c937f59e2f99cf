/*
 * Fetches one input by id from Inputs/{0} and reads the stream as an InputDTO, in the same shape
 * as the door lookup.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Inputs
{
    internal class GetInputByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Inserted as the {0} argument, so an id of 15 gives Inputs/15.
        /// </summary>
        private readonly string inputId;

        internal GetInputByIdRestQuery(Guid sdKey, string inputId)
        {
            this.sdKey = sdKey;
            this.inputId = inputId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Inputs/{0}", inputId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The returned value is the bare DTO; only the features queries pass their result
            // through RestResponse.Wrap.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<InputDTO, InputDTO>(response.Stream));
        }
    }
}
