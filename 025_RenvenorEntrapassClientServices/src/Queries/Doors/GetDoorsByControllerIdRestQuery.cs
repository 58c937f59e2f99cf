/*
 * Lists the doors of one controller by putting the controller id into the endpoint path, then
 * deserializes the reply into an ArrayOfLightComponentOfDoorDTO. The constructor fixes both the
 * session key and the controller id.
 */
using System;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using RestResponse = Renvenor.Entrapass.Framework.Rest.RestResponse;

namespace Renvenor.Entrapass.Client.Services.Queries.Doors
{
#region Methods

    internal class GetDoorsByControllerIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdk;
        /// <summary>
        /// The id is kept as a string and placed into the path exactly as given.
        /// </summary>
        private readonly string controllerId;

        public GetDoorsByControllerIdRestQuery(Guid sdk, string controllerId)
        {
            this.sdk = sdk;
            this.controllerId = controllerId;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Controllers/{0}/Doors", controllerId)
                .SessionKey(sdk)
                .CatchExceptions()
                .NoBuiltinCache();

            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, r =>
                DeserializeWithoutNamespaces<ArrayOfLightComponentOfDoorDTO, ArrayOfLightComponentOfDoorDTO>(r.Stream));
        }
    }

#endregion
}
