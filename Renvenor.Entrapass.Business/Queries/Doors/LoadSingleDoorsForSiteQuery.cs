/*
 * Loads the doors of one gateway site from IDoorService and wraps each in a
 * LightComponentOfDoorInfo. The isElevator flag is used twice: it picks DoorOrCabType.Cab or
 * DoorOrCabType.Regular for the request, and it is copied onto every returned item. The items
 * therefore always say which kind was asked for. A null Items array gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.Queries.Doors
{
    /// <summary>
    /// The single doors of a site, or its elevator cabs (isElevator); a server error comes as the
    /// error.
    /// </summary>
    public class LoadSingleDoorsForSiteQuery
    {
        private readonly GatewaySiteInfo gatewaySiteInfo;
        /// <summary>
        /// This flag is stored once, so the request type and the IsElevator marks on the results
        /// cannot disagree.
        /// </summary>
        private readonly bool isElevator;

        public LoadSingleDoorsForSiteQuery(GatewaySiteInfo gatewaySiteInfo, bool isElevator, RenvenorContext context)
        {
            Context = context;
            this.gatewaySiteInfo = gatewaySiteInfo;
            this.isElevator = isElevator;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IEnumerable<LightComponentOfDoorInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IDoorService>()
                .GetSingleDoorsForSite(Context.Operator.SdKey, gatewaySiteInfo.Id, isElevator ? DoorOrCabType.Cab : DoorOrCabType.Regular)
                .ErrorsAsExceptions()
                .Select(response => (((ArrayOfLightComponentOfDoorDTO)response).Items ?? new Entities.LightComponentDTO[0])
                    .Select(dto => new LightComponentOfDoorInfo(dto) { IsElevator = isElevator }).ToList());
        }
    }
}
