/*
 * Lists the single doors of one site through the "Owners/{siteId}/SingleDoors" path and
 * deserializes the reply into an ArrayOfLightComponentOfDoorDTO. A door-or-cab type can be given
 * to filter the results. The constructor stores the siteId argument as internalSiteId, and the
 * type defaults to null when it is left out.
 */
using System;
using Indeed.Query;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using RestResponse = Renvenor.Entrapass.Framework.Rest.RestResponse;

namespace Renvenor.Entrapass.Client.Services.Queries.Doors
{
#region Methods

    public class GetSingleDoorsForSiteRestQuery : BaseEntrapassRest
    {
        readonly Guid sdKey;
        readonly string internalSiteId;
        private readonly DoorOrCabType? doorOrCabType;

        public GetSingleDoorsForSiteRestQuery(Guid sdKey, string siteId, DoorOrCabType? doorOrCabType = null)
        {
            this.sdKey = sdKey;
            this.internalSiteId = siteId;
            this.doorOrCabType = doorOrCabType;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Owners/{0}/SingleDoors", internalSiteId)
                .SessionKey(sdKey)
                .Param("DoorOrCab", ((int)doorOrCabType.GetValueOrDefault()).ToString(), () => doorOrCabType.HasValue)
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
