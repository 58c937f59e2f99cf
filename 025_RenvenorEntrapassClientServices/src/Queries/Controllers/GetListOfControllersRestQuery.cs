/*
 * Requests every controller at the Controllers path for the sdKey session. The reply stream is
 * deserialized into an ArrayOfLightComponentOfControllerDTO, with no filtering parameters.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Controllers
{
    internal class GetListOfControllersRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        internal GetListOfControllersRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This path is the same prefix that the single-controller query extends with an id.
            // Here no id is added, so the whole list is requested.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Controllers")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfLightComponentOfControllerDTO, ArrayOfLightComponentOfControllerDTO>(response.Stream));
        }
    }
}
