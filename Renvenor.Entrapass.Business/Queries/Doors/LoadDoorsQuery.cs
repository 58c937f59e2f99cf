/*
 * Loads every door from IDoorService.GetDoorList, using the operator's SdKey, and wraps each
 * LightComponentDTO in a LightComponentOfDoorInfo. The response must be an
 * ArrayOfLightComponentOfDoorDTO because it is cast directly. A null Items array gives an empty
 * list, so a successful call always delivers a list, never null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.Queries.Doors
{
    /// <summary>
    /// The server's doors (the client services' door list); a server error comes as the error.
    /// </summary>
    public class LoadDoorsQuery
    {
        public LoadDoorsQuery(RenvenorContext context)
        {
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IList<LightComponentOfDoorInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IDoorService>().GetDoorList(Context.Operator.SdKey)
                .ErrorsAsExceptions()
                .Select(response => (IList<LightComponentOfDoorInfo>)(((ArrayOfLightComponentOfDoorDTO)response).Items ?? new Entities.LightComponentDTO[0])
                    .Select(dto => new LightComponentOfDoorInfo(dto)).ToList());
        }
    }
}
