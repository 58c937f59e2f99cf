/*
 * Fetches the feature set of one input from InputsFeatures/{0}, mirroring the per-door features
 * query, with the session key as the only other input.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Inputs
{
    internal class GetInputFeaturesByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Inserted as the {0} argument, so an id of 15 gives InputsFeatures/15.
        /// </summary>
        private readonly string inputId;

        internal GetInputFeaturesByIdRestQuery(Guid sdKey, string inputId)
        {
            this.sdKey = sdKey;
            this.inputId = inputId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("InputsFeatures/{0}", inputId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<InputFeaturesDTO, InputFeaturesDTO>(response.Stream)));
        }
    }
}
