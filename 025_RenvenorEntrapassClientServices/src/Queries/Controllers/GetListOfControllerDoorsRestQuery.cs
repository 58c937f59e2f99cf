/*
 * Requests the doors of one controller at Controllers/{0}/Doors. The reply stream is deserialized
 * into an ArrayOfLightComponentOfDoorDTO, and the instance keeps only its two readonly inputs.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Controllers
{
    internal class GetListOfControllerDoorsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string controllerId;

        internal GetListOfControllerDoorsRestQuery(Guid sdKey, string controllerId)
        {
            this.sdKey = sdKey;
            this.controllerId = controllerId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // With controllerId "4" the path is Controllers/4/Doors. It shares its prefix with the
            // single-controller query but returns a list type instead.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Controllers/{0}/Doors", controllerId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfLightComponentOfDoorDTO, ArrayOfLightComponentOfDoorDTO>(response.Stream));
        }
    }
}
