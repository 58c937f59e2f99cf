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

namespace Renvenor.Entrapass.Business.Queries.Cards
{
    /// <summary>
    /// The card holders by door report (the client services' CardsByDoorAccess): a row per card and one of
    /// the doors that it opens; a server error comes as the error.
    /// </summary>
    public class LoadCardsByDoorsQuery
    {
        private readonly string[] doorIds;

        public LoadCardsByDoorsQuery(RenvenorContext context, string[] doorIds)
        {
            Context = context;
            this.doorIds = doorIds;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IEnumerable<CardByDoorInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>().GetCardsByDoors(Context.Operator.SdKey, doorIds)
                .ErrorsAsExceptions()
                .Select(response => ((ArrayOfSmartLinkDataRowDTO)response).Items.Select(row => new CardByDoorInfo(row)).ToList());
        }
    }
}
