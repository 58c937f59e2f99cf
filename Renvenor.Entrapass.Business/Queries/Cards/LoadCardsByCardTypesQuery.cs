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
    /// The card holders by card type report (the client services' CardsByCardType): a row per card of one of
    /// the card types; a server error comes as the error.
    /// </summary>
    public class LoadCardsByCardTypesQuery
    {
        private readonly string[] cardTypeIds;

        public LoadCardsByCardTypesQuery(RenvenorContext context, string[] cardTypeIds)
        {
            Context = context;
            this.cardTypeIds = cardTypeIds;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IEnumerable<CardByCardTypeInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>().GetCardsByCardTypes(Context.Operator.SdKey, cardTypeIds)
                .ErrorsAsExceptions()
                .Select(response => ((ArrayOfSmartLinkDataRowDTO)response).Items.Select(row => new CardByCardTypeInfo(row)).ToList());
        }
    }
}
