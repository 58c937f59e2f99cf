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
    /// The card holders by access level report (the client services' CardsByAccessLevel): a row per card access level
    /// of one of the access levels; a server error comes as the error.
    /// </summary>
    public class LoadCardsByAccessLevelsQuery
    {
        private readonly string[] accessLevelIds;

        public LoadCardsByAccessLevelsQuery(RenvenorContext context, string[] accessLevelIds)
        {
            Context = context;
            this.accessLevelIds = accessLevelIds;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IEnumerable<CardByAccessLevelInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>().GetCardsByAccessLevels(Context.Operator.SdKey, accessLevelIds)
                .ErrorsAsExceptions()
                .Select(response => ((ArrayOfSmartLinkDataRowDTO)response).Items.Select(row => new CardByAccessLevelInfo(row)).ToList());
        }
    }
}
