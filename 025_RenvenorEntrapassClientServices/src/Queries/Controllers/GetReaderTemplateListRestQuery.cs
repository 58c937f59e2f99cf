/*
 * Requests the "ReaderTemplates" endpoint with the stored session key and deserializes the
 * response stream into an ArrayOfLightComponentOfReaderTemplateDto. The builder chain matches the
 * firmware list query and differs only in the endpoint and the result type.
 */
using System;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using RestResponse = Renvenor.Entrapass.Framework.Rest.RestResponse;

namespace Renvenor.Entrapass.Client.Services.Queries.Controllers
{
#region Methods

    public class GetReaderTemplateListRestQuery : BaseEntrapassRest
    {
        /// <summary>
        /// The constructor sets this session key, and every Execute call reuses it.
        /// </summary>
        private readonly Guid sdKey;

        public GetReaderTemplateListRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("ReaderTemplates")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The lambda reads the response stream into the template array, and the same DTO type
            // fills both generic arguments.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response =>
                    DeserializeWithoutNamespaces<ArrayOfLightComponentOfReaderTemplateDto, ArrayOfLightComponentOfReaderTemplateDto>(
                        response.Stream));
        }
    }
#endregion
}
