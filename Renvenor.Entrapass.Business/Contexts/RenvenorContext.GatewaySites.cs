/*
 * Adds to RenvenorContext a property that builds a fresh request pipeline on every get. The
 * pipeline fetches the generic component list, passes it through ErrorsAsExceptions and maps each
 * row into a GatewaySiteInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.Contexts
{
    public partial class RenvenorContext
    {
        /// <summary>
        /// The gateway sites (the generic list of sites), asked for with the operator's session at
        /// each subscription.
        /// </summary>
        public IObservable<IEnumerable<GatewaySiteInfo>> GetGatewaySiteInfos
        {
            get
            {
                // The component type is sent as the decimal text of the SITE enum value. The
                // response is cast to ArrayOfSmartLinkDataRowDTO, so a response of any other type
                // fails the sequence.
                return ServiceProvider.Instance.Resolve<IGenericService>().GetGenericComponentList(Operator.SdKey, ((int)ComponentType.SITE).ToString())
                    .ErrorsAsExceptions()
                    .Select(response => ((ArrayOfSmartLinkDataRowDTO)response).Items.Select(row => new GatewaySiteInfo(row)).ToList());
            }
        }
    }
}
