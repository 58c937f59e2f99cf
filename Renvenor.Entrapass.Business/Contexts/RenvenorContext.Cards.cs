using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.Contexts
{
    public partial class RenvenorContext
    {
        private readonly OperatorSpacesInfo operatorSpaces = new OperatorSpacesInfo();

        /// <summary>
        /// The operator's workspace for the session (the panels the windows leave open).
        /// </summary>
        public OperatorSpacesInfo OperatorSpaces
        {
            get { return operatorSpaces; }
        }

        /// <summary>
        /// The server's card filters, asked for with the operator's session at each subscription.
        /// </summary>
        public IObservable<IEnumerable<CardFilterDataRowInfo>> GetCardFilters
        {
            get
            {
                return ServiceProvider.Instance.Resolve<ICardService>().GetListOfCardFilters(Operator.SdKey)
                    .ErrorsAsExceptions()
                    .Select(response => ((ArrayOfSmartLinkDataRowDTO)response).Items.Select(row => new CardFilterDataRowInfo(row)).ToList());
            }
        }

        /// <summary>
        /// The server's card types, asked for with the operator's session at each subscription.
        /// </summary>
        public IObservable<IEnumerable<CardTypeDataRowInfo>> GetCardTypes
        {
            get
            {
                return ServiceProvider.Instance.Resolve<ICardService>().GetListOfCardTypes(Operator.SdKey)
                    .ErrorsAsExceptions()
                    .Select(response => ((ArrayOfSmartLinkDataRowDTO)response).Items.Select(row => new CardTypeDataRowInfo(row)).ToList());
            }
        }
    }
}
