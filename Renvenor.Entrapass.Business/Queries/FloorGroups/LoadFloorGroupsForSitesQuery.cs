/*
 * Loads floor groups for several gateway sites and merges them into one list. Each site gets its
 * own GetListOfFloorGroupsBySite call through SelectMany, and answers are merged as they arrive,
 * so the order of the merged list need not follow the order of the sites. ToList waits until every
 * site's call has completed before the lists are flattened. With no sites the result is one empty
 * list. Without ignoreErrors, a failure for any one site fails the whole result.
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

namespace Renvenor.Entrapass.Business.Queries.FloorGroups
{
    /// <summary>
    /// The floor groups of the sites given, in one list. A site the server answers with an error
    /// gives none when ignoreErrors is set; otherwise the error comes as the error.
    /// </summary>
    public class LoadFloorGroupsForSitesQuery
    {
        private readonly bool ignoreErrors;
        private readonly GatewaySiteInfo[] sites;

        public LoadFloorGroupsForSitesQuery(RenvenorContext context, bool ignoreErrors, params GatewaySiteInfo[] sites)
        {
            Context = context;
            this.ignoreErrors = ignoreErrors;
            this.sites = sites;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IEnumerable<LightComponentOfFloorGroupInfo>> Execute()
        {
            return sites.ToObservable()
                .SelectMany(site =>
                {
                    var floorGroups = ServiceProvider.Instance.Resolve<IFloorGroupService>().GetListOfFloorGroupsBySite(Context.Operator.SdKey, site.Id)
                        .ErrorsAsExceptions()
                        .Select(response => (((ArrayOfLightComponentOfFloorGroupDTO)response).Items ?? new Entities.LightComponentDTO[0])
                            .Select(dto => new LightComponentOfFloorGroupInfo(dto)));
                    // Catch replaces only this site's failed call with an empty sequence, so the
                    // other sites still contribute their floor groups.
                    return ignoreErrors ? floorGroups.Catch(Observable.Return(Enumerable.Empty<LightComponentOfFloorGroupInfo>())) : floorGroups;
                })
                .ToList()
                .Select(lists => lists.SelectMany(list => list).ToList().AsEnumerable());
        }
    }
}
