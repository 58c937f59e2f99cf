/*
 * Loads the accounts through the two-argument overload of the generic list call, which passes only
 * the key and ACCOUNT's integer value as text. Each row becomes an AccountInfo. The result is an
 * Rx observable of a fully built list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.Queries.Operators
{
    /// <summary>
    /// The server's accounts (the generic list of component ACCOUNT); a server error comes as the
    /// error.
    /// </summary>
    public class LoadAccountsQuery
    {
        public LoadAccountsQuery(RenvenorContext context)
        {
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IEnumerable<AccountInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IGenericService>().GetGenericComponentList(Context.Operator.SdKey, ((int)ComponentType.ACCOUNT).ToString())
                .ErrorsAsExceptions()
                .Select(response => ((ArrayOfSmartLinkDataRowDTO)response).Items.Select(row => new AccountInfo(row)).ToList());
        }
    }
}
