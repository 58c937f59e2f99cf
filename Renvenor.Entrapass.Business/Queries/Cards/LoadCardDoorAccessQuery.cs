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
    /// The doors a card opens (the client services' card door access, only the card's doors); a server error comes
    /// as the error.
    /// </summary>
    public class LoadCardDoorAccessQuery
    {
        private readonly string cardId;

        public LoadCardDoorAccessQuery(RenvenorContext context, string cardId)
        {
            Context = context;
            this.cardId = cardId;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IEnumerable<CardDoorAccessRowInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>().GetCardDoorAccess(Context.Operator.SdKey, cardId, false)
                .ErrorsAsExceptions()
                .Select(response => ((ArrayOfSmartLinkDataRowDTO)response).Items.Select(row => new CardDoorAccessRowInfo(row)).ToList());
        }
    }
}
