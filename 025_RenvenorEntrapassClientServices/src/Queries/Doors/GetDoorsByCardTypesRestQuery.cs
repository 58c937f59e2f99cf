/*
 * Asks "DoorsByCardType" for the doors that match the given card type ids and maps the response
 * stream to an ArrayOfSmartLinkDataRowDTO. It follows the access level query step for step and
 * differs only in the endpoint and the parameter name.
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

    internal class GetDoorsByCardTypesRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdk;
        private readonly string[] cardTypeIds;

        public GetDoorsByCardTypesRestQuery(Guid sdk, string[] cardTypeIds)
        {
            this.sdk = sdk;
            this.cardTypeIds = cardTypeIds;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("DoorsByCardType")
                .SessionKey(sdk)
                .Param("cardTypeIDs", cardTypeIds.Aggregate((x, y) => x + "," + y))
                .NoBuiltinCache(); 


            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, r =>
                DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(r.Stream));      
        }
    }

#endregion
}
