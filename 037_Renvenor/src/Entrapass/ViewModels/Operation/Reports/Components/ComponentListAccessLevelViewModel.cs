/*
 * Supplies the base gateway-site selection view model with the access levels of one site. The site
 * query's result is cast to the access-level array entity, its items are sorted by description,
 * and each is wrapped in a LightComponentOfAccessLevelInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.AccessLevels;
using Renvenor.Entrapass.Entities;
using System.Reactive.Linq;
using Renvenor.Entrapass.Entities.Arrays;


namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    public class ComponentListAccessLevelViewModel : ComponentsSelectionByGatewaySiteInfoViewModel<LightComponentOfAccessLevelInfo>
    {
        /// <summary>
        /// Implement the method in the base class.
        /// </summary>
        /// <returns>The observable that will returns the items of type <typeparam name="LightComponentOfAccesslevelInfo"/></returns>
        protected override IObservable<IEnumerable<LightComponentOfAccessLevelInfo>> GetComponentsByGatewaySiteInfo(GatewaySiteInfo gatewaySiteInfo)
        {
            // If the query emits anything other than an ArrayOfLightComponentOfAccessLevel, Cast
            // ends the observable with an invalid-cast error.
            return new LoadAccessLevelsForSiteQuery(gatewaySiteInfo, RenvenorContext)
                .Execute()
                .Cast<ArrayOfLightComponentOfAccessLevel>()
                .Select(array => array.Items.OrderBy(x => x.Description).Select(x => new LightComponentOfAccessLevelInfo(x)));
        }
    }
}
