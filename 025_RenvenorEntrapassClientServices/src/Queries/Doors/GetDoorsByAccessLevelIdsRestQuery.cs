/*
 * Asks "DoorsByAccessLevel" for the doors linked to a set of access level ids, which are sent as
 * one comma-joined parameter, and deserializes the reply into an ArrayOfSmartLinkDataRowDTO.
 */
using System;
using System.Linq;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using RestResponse = Renvenor.Entrapass.Framework.Rest.RestResponse;

namespace Renvenor.Entrapass.Client.Services.Queries.Doors
{
#region Methods

    internal class GetDoorsByAccessLevelIdsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdk;
        /// <summary>
        /// The constructor stores this array as given, and the array is read only when Execute
        /// builds the parameter.
        /// </summary>
        private readonly string[] accessLevelIds;

        public GetDoorsByAccessLevelIdsRestQuery(Guid sdk, string[] accessLevelIds)
        {
            this.sdk = sdk;
            this.accessLevelIds = accessLevelIds;

        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("DoorsByAccessLevel")
                .SessionKey(sdk)
                .Param("accessLevelIds", accessLevelIds.Aggregate((x, y) => x + "," + y))
                .NoBuiltinCache(); 


            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, r =>
                DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(r.Stream));      
        }
    }

#endregion
}
