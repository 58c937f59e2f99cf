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
    /// The doors by access level report (the client services' DoorsByAccessLevel): a row per door that one of the
    /// access levels opens; a server error comes as the error.
    /// </summary>
    public class LoadDoorByAccessLevelIdsQuery
    {
        private readonly string[] accessLevelIds;

        public LoadDoorByAccessLevelIdsQuery(RenvenorContext context, string[] accessLevelIds)
        {
            Context = context;
            this.accessLevelIds = accessLevelIds;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IEnumerable<DoorByAccessLevelInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IDoorService>().GetDoorsByAccessLevelIds(Context.Operator.SdKey, accessLevelIds)
                .ErrorsAsExceptions()
                .Select(response => ((ArrayOfSmartLinkDataRowDTO)response).Items
                    .Select(row => new DoorByAccessLevelInfo { AccessLevelDescription = row.GetItemValue("ACCESSLEVELDESCRIPTION") }).ToList());
        }
    }
}
