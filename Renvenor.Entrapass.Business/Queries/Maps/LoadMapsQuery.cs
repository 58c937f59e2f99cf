/*
 * Loads the list of maps through IMapService and turns each returned row into a MapInfo, sorted
 * for display. The result is an Rx observable, and its Select builds one list per emitted
 * response.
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
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.Queries.Maps
{
    /// <summary>
    /// The server's maps (the client services' graphics list), by description.
    /// </summary>
    public class LoadMapsQuery
    {
        public LoadMapsQuery(RenvenorContext context)
        {
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IList<MapInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IMapService>().GetGraphics(Context.Operator.SdKey)
                .ErrorsAsExceptions()
                .Select(response => (IList<MapInfo>)(((ArrayOfSmartLinkDataRowDTO)response).Items ?? new SmartLinkDataRow[0])
                    .Select(row => new MapInfo(row)).OrderBy(map => map.Description ?? string.Empty).ToList());
        }
    }
}
