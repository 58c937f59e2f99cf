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
    /// The doors by card type report (the client services' DoorsByCardType): a row per door that a card type's
    /// access group opens; a server error comes as the error.
    /// </summary>
    public class LoadDoorsByCardTypeIdsQuery
    {
        private readonly string[] cardTypeIds;

        public LoadDoorsByCardTypeIdsQuery(RenvenorContext context, string[] cardTypeIds)
        {
            Context = context;
            this.cardTypeIds = cardTypeIds;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IEnumerable<DoorByCardTypeInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IDoorService>().GetDoorsByCardTypes(Context.Operator.SdKey, cardTypeIds)
                .ErrorsAsExceptions()
                .Select(response => ((ArrayOfSmartLinkDataRowDTO)response).Items
                    .Select(row => new DoorByCardTypeInfo
                    {
                        CardTypeDescription = row.GetItemValue("CARDTYPEDESCRIPTION"),
                        CardAccessGroupDescription = row.GetItemValue("CARDACCESSGROUPDESCRIPTION")
                    }).ToList());
        }
    }
}
